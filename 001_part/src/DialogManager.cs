using UnityEngine;
using System.Collections.Generic;
using LitJson;

/// <summary>
/// 剧情对话: the story dialogs, Resources/Data/dialog.json, lines by level number; a level's lines
/// go to DialogActionManager as the dialog before the level.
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

	public void loadCurrentLevelDialogData(int levelIndex)
	{
		DialogData[] dialog;
		if(!_dialogDatas.TryGetValue(levelIndex.ToString(), out dialog))
		{
			Debug.LogError("DialogManager: no dialog for level " + levelIndex);
			return;
		}
		DialogActionManager.getInstance.InitCurrentDialog(dialog, true);
	}
}
