using UnityEngine;
using Xunit;

public class BehaviourTests : Game
{
	static T Add<T>(Vector3 position) where T : Component
	{
		GameObject g = new GameObject(typeof(T).Name);
		g.transform.position = position;
		return g.AddComponent<T>();
	}

	[Fact]
	public void BehavioursTurnAndLook()
	{
		Load("Pro");
		RotateBehaviour rotate = Add<RotateBehaviour>(Vector3.zero);
		rotate.RotationAmount = new Vector3(0, 90, 0);
		LookAtBehaviour look = Add<LookAtBehaviour>(Vector3.zero);
		look.Target = new GameObject("Target").transform;
		look.Target.position = new Vector3(0, 0, -5);
		LookAtCameraBehaviour face = Add<LookAtCameraBehaviour>(new Vector3(0, 0, 20));
		Wait(1);
		Assert.Equal("(1.0, 0.0, 0.0)", rotate.transform.forward.ToString());
		Assert.Equal("(0.0, 0.0, -1.0)", look.transform.forward.ToString());
		Vector3 flat = Camera.main.transform.position - face.transform.position;
		flat.y = 0;
		Assert.Equal((flat * (1 / flat.magnitude)).ToString(), face.transform.forward.ToString());
		Assert.Equal("(0.0, 0.0, 0.0)", Add<Initpositer>(new Vector3(3, 3, 3)).transform.position.ToString());
	}

	[Fact]
	public void ScrollBehaviourMovesTheTextureWhileShown()
	{
		Load("Pro");
		GameObject g = new GameObject("Water", typeof(Renderer));
		Material water = new Material();
		g.GetComponent<Renderer>().materials = new[] { water };
		g.AddComponent<ScrollBehaviour>();
		Wait(1);
		Assert.Equal(1f, water.GetTextureOffset("_MainTex").x, 2);
		g.GetComponent<Renderer>().enabled = false;
		Wait(1);
		Assert.Equal(1f, water.GetTextureOffset("_MainTex").x, 2);
	}

	[Fact]
	public void FaceUpdateCrossfadesClickedClipsAndEasesTheFaceWeight()
	{
		Load("Pro");
		GameObject g = new GameObject("Face", typeof(Animator));
		FaceUpdate face = g.AddComponent<FaceUpdate>();
		face.animations = new[] { new AnimationClip { name = "smile" }, new AnimationClip { name = "angry" } };
		face.delayWeight = 0.5f;
		Host.Frame();
		Host.Clicked.Add("angry");
		Host.SetMouseButton(true);
		Host.Frame();
		Assert.Equal("angry", g.GetComponent<Animator>().state);
		Assert.Equal(1f, g.GetComponent<Animator>().GetLayerWeight(1));
		Host.SetMouseButton(false);
		Host.Frame();
		Assert.Equal(0.5f, g.GetComponent<Animator>().GetLayerWeight(1));
	}
}
