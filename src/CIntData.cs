/*
 * Keeps one int per DataOrders value and saves them under persistentDataPath as a text file, one
 * number per line in slot order.
 */
using System.IO;
using System.Linq;
using UnityEngine;

//int配列のセーブデータ（persistentDataPathの下に、名前のファイルで保存する）
public class CIntData {

	public int[] Data = new int[System.Enum.GetValues(typeof(DataOrders)).Length];
	private string FileName;

	public CIntData(string _FileName){
		FileName = _FileName;
	}

	private string FilePath(){
		return Path.Combine(Application.persistentDataPath, FileName);
	}

	//ファイルが無ければ全部0のまま
	public void ReadData(){
		if(!File.Exists(FilePath()))
			return;
		string[] lines = File.ReadAllLines(FilePath());
		// Extra lines are ignored, an unreadable line sets its slot to 0, and slots past the
		// file's end keep their value.
		for(int i = 0; i < Data.Length && i < lines.Length; i++)
			int.TryParse(lines[i], out Data[i]);
	}

	public void WriteData(){
		Directory.CreateDirectory(Application.persistentDataPath);
		File.WriteAllLines(FilePath(), Data.Select(d => d.ToString()));
	}
}
