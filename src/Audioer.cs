/*
 * Plays sound effects picked by index into Clips; Awake caches the AudioSource that both play
 * methods need.
 */
using UnityEngine;

//効果音を鳴らす（SEsオブジェクトに付ける）
//0 : 単語決定, 1 : カーソル移動, 2 : 選択肢表示・メニュー決定, 3 : キャンセル
//4 : ゲームセット, 5 : 物に当たった, 6 : 現象のダメージ
[RequireComponent(typeof(AudioSource))]
public class Audioer : MonoBehaviour {

	public AudioClip[] Clips;
	private AudioSource Source;

	void Awake () {
		Source = GetComponent<AudioSource>();
	}

	//鳴っている音に重ねて鳴らす
	public void OneShotSE(int n){
		Source.PlayOneShot(Clips[n]);
	}

	//毎フレーム呼ばれるので、同じ音が鳴っている間は鳴らし直さない
	public void ShotSE(int n){
		// Only a different clip, or one that has finished, restarts playback.
		if(Source.isPlaying && Source.clip == Clips[n])
			return;
		Source.clip = Clips[n];
		Source.Play();
	}
}
