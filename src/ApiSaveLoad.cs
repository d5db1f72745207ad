/*
 * Stores the settings and the game progress as XML files in the persistent data folder, one file
 * for each type. A load gives null when its file is absent, and each save replaces the whole file.
 */
using System.IO;
using System.Xml.Serialization;
using UnityEngine;

public class ApiSaveLoad {
	//설정과 게임 데이터를 파일로 저장하고 불러오는 API 입니다.
	private const string settingFile = "setting.xml";
	private const string gameFile = "game.xml";

	//저장된 설정이 없으면 null.
	public DataSetting LoadSetting () {
		return Load<DataSetting> (settingFile);
	}

	//저장된 게임 데이터가 없으면 null.
	public DataGame LoadGameData () {
		return Load<DataGame> (gameFile);
	}

	public void SaveSetting (DataSetting dataSetting) {
		Save (settingFile, dataSetting);
	}

	public void SaveGameData (DataGame dataGame) {
		Save (gameFile, dataGame);
	}

	private T Load<T> (string fileName) where T : class {
		string path = Path.Combine (Application.persistentDataPath, fileName);
		// Only a missing file gives null; a file holding XML that does not match makes Deserialize
		// throw.
		if (!File.Exists (path)) {
			return null;
		}
		using (FileStream stream = File.OpenRead (path)) {
			return (T)new XmlSerializer (typeof(T)).Deserialize (stream);
		}
	}

	private void Save<T> (string fileName, T data) {
		// CreateDirectory does nothing when the folder exists, so the first save into a new folder
		// still works.
		Directory.CreateDirectory (Application.persistentDataPath);
		using (FileStream stream = File.Create (Path.Combine (Application.persistentDataPath, fileName))) {
			new XmlSerializer (typeof(T)).Serialize (stream, data);
		}
	}
}
