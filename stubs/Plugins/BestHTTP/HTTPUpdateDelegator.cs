// Stand-in for BestHTTP's HTTPUpdateDelegator: a kept object, made on the first Send, whose Update runs
// the callbacks of finished requests on the game's thread.
using System.Collections.Generic;
using UnityEngine;

namespace BestHTTP
{
	public class HTTPUpdateDelegator : MonoBehaviour
	{
		static HTTPUpdateDelegator instance;
		readonly Queue<HTTPRequest> finished = new Queue<HTTPRequest>();

		internal static HTTPUpdateDelegator Get()
		{
			if (instance == null)
			{
				GameObject go = new GameObject("HTTP Update Delegator");
				DontDestroyOnLoad(go);
				instance = go.AddComponent<HTTPUpdateDelegator>();
			}
			return instance;
		}

		// Called from the request's background task.
		internal void Finished(HTTPRequest request)
		{
			lock (finished)
				finished.Enqueue(request);
		}

		void Update()
		{
			while (true)
			{
				HTTPRequest request;
				lock (finished)
				{
					if (finished.Count == 0)
						return;
					request = finished.Dequeue();
				}
				// Taken off the queue first: a callback that throws leaves the others for the next frame.
				request.CallCallback();
			}
		}
	}
}
