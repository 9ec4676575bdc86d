using UnityEngine;
using System.Collections.Generic;
using LitJson;

/// <summary>
/// 剧情对话: the story dialogs, Resources/Data/dialog.json, lines by level number ("N" before the
/// level, "N_end" after it); they go to DialogActionManager.
/// </summary>
public class DialogManager
{
	private const string DATA_PATH = "Data/dialog";

	private static DialogManager instance;
	private Dictionary<string, DialogData[]> _dialogDatas;

	public static DialogManager getInstance()
	{
		if(instance == null)
		{
			instance = new DialogManager();
		}
		return instance;
	}

	public void load()
	{
		if(_dialogDatas != null)
			return;
		TextAsset text = (TextAsset)Resources.Load(DATA_PATH, typeof(TextAsset));
		_dialogDatas = JsonMapper.ToObject<Dictionary<string, DialogData[]>>(text.text);
	}

	public void loadCurrentLevelDialogData(int levelIndex, bool isBegan = true)
	{
		DialogData[] dialog;
		string key = isBegan ? levelIndex.ToString() : levelIndex + "_end";
		if(!_dialogDatas.TryGetValue(key, out dialog))
		{
			Debug.LogError("DialogManager: no dialog " + key);
			return;
		}
		DialogActionManager.getInstance.InitCurrentDialog(dialog, isBegan);
	}
}
