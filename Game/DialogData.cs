/*
 * Plain data holder for one dialog line: id, tag, tip text and an owner that defaults to -1.
 */
using UnityEngine;

public class DialogData {

	public int id = 0;

	public int tag = 0;

	public string tip = "";

	public int owner = -1;

}
