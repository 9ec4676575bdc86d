// Stand-in for the channel billing SDK (BxPay, Android side). No purchase is made here, so pay() answers
// unpaid as the device does: in a later frame it sends "ActivityPayCallBack" with "0" to the object
// named "BXSDK" (the one holding BXJoystickBinding), as UnitySendMessage would.
using System.Collections.Generic;
using UnityEngine;

public class BxPay
{
	/// <summary>The object the Android side sends its messages to.</summary>
	public const string RECEIVER = "BXSDK";

	static BxPay instance;
	bool answerPaid;

	public static BxPay getInstance()
	{
		if (instance == null)
			instance = new BxPay();
		return instance;
	}

	/// <summary>Test only: the next pay() answers paid ("1"). Nothing in the game or the host calls it.</summary>
	public static void AnswerNextPaidForTest()
	{
		getInstance().answerPaid = true;
	}

	public void pay(int price, string itemName, int amount, string itemId, string orderNo)
	{
		string answer = answerPaid ? "1" : "0";
		answerPaid = false;
		Activity.Get().answers.Enqueue(answer);
	}

	// The Android activity's side: delivers the answers on the game's thread, one frame later.
	class Activity : MonoBehaviour
	{
		static Activity current;
		internal readonly Queue<string> answers = new Queue<string>();

		internal static Activity Get()
		{
			if (current == null)
			{
				GameObject go = new GameObject("BxPay Activity");
				DontDestroyOnLoad(go);
				current = go.AddComponent<Activity>();
			}
			return current;
		}

		void Update()
		{
			while (answers.Count > 0)
			{
				string answer = answers.Dequeue();
				GameObject receiver = GameObject.Find(RECEIVER);
				if (receiver == null)
					Debug.LogWarning("BxPay: no object " + RECEIVER + " to send ActivityPayCallBack(" + answer + ") to");
				else
					receiver.SendMessage("ActivityPayCallBack", answer);
			}
		}
	}
}
