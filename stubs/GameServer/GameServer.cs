// Stand-in for the game's item and payment server (www.gamestore.example:8080/game_data/interfaces/): an
// HttpListener on 127.0.0.1 and a free port that answers the three GET endpoints the game calls, from
// its own memory. Each order gets a new order number; an order's items become the user's (gameId and
// imei) once reportPayResult says status 1 for it; the item status lists them, or "0" when there are none.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;

public class GameServer : IDisposable
{
	const string PATH = "/game_data/interfaces/";

	class Order
	{
		public string gameId, imei, itemId, itemTime;
		public bool paid;
		public DateTime paidAt;
	}

	readonly HttpListener listener = new HttpListener();
	readonly Dictionary<string, Order> orders = new Dictionary<string, Order>();
	readonly List<Order> paidOrders = new List<Order>();
	readonly List<string> requests = new List<string>();
	int lastOrderNo;

	/// <summary>"127.0.0.1:port", where the server listens.</summary>
	public string Authority { get; private set; }

	/// <summary>The requests received, oldest first, as "endpoint?query" (the query decoded).</summary>
	public string[] Requests
	{
		get { lock (requests) return requests.ToArray(); }
	}

	public GameServer()
	{
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		Authority = "127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		listener.Prefixes.Add("http://" + Authority + "/");
		listener.Start();
		Task.Run(Serve);
	}

	public void Dispose()
	{
		listener.Close();
	}

	async Task Serve()
	{
		while (listener.IsListening)
		{
			HttpListenerContext context;
			try
			{
				context = await listener.GetContextAsync();
			}
			catch (Exception)
			{
				return;
			}
			string endpoint = context.Request.Url.AbsolutePath;
			NameValueCollection query = context.Request.QueryString;
			string body;
			lock (requests)
			{
				requests.Add(endpoint.Replace(PATH, "") + "?" + WebUtility.UrlDecode(context.Request.Url.Query.TrimStart('?')));
				body = Answer(endpoint, query);
			}
			context.Response.StatusCode = body == null ? 404 : 200;
			byte[] bytes = Encoding.UTF8.GetBytes(body ?? "");
			context.Response.ContentType = "text/plain; charset=utf-8";
			context.Response.OutputStream.Write(bytes, 0, bytes.Length);
			context.Response.Close();
		}
	}

	string Answer(string endpoint, NameValueCollection q)
	{
		switch (endpoint)
		{
			case PATH + "getItemStatus.do":
				return Items(q["gameId"], q["imei"]);
			case PATH + "getItemSoldPayOrderInfo.do":
				return NewOrder(q);
			case PATH + "reportPayResult.do":
				Order order;
				if (q["gd_order_no"] == null || !orders.TryGetValue(q["gd_order_no"], out order))
					return "1";
				if (q["status"] == "1" && !order.paid)
				{
					order.paid = true;
					order.paidAt = DateTime.Now;
					paidOrders.Add(order);
				}
				return "0";
		}
		return null;
	}

	// A new order for the items asked for: itemId and itemTime (minutes, 0 = for good) name one or more
	// items, comma separated.
	string NewOrder(NameValueCollection q)
	{
		int number;
		string itemId = q["itemId"], itemTime = q["itemTime"] ?? "0";
		if (string.IsNullOrEmpty(itemId) || !int.TryParse(q["price"], out number)
			|| itemId.Split(',').Length != itemTime.Split(',').Length)
			return "";
		foreach (string minutes in itemTime.Split(','))
			if (!int.TryParse(minutes, out number))
				return "";
		string no = DateTime.Now.ToString("yyyyMMdd") + (++lastOrderNo).ToString("D6");
		orders[no] = new Order { gameId = q["gameId"], imei = q["imei"], itemId = itemId, itemTime = itemTime };
		return JsonSerializer.Serialize(new { gd_order_no = no, return_code = "0", return_message = "ok" });
	}

	// The user's paid items still running (end_time: minutes left, -1 for good), a later payment replacing
	// an earlier one of the same item; "0" when there are none.
	string Items(string gameId, string imei)
	{
		Dictionary<string, int> left = new Dictionary<string, int>();
		foreach (Order order in paidOrders)
		{
			if (order.gameId != gameId || order.imei != imei)
				continue;
			string[] ids = order.itemId.Split(','), times = order.itemTime.Split(',');
			for (int i = 0; i < ids.Length; i++)
			{
				int minutes = int.Parse(times[i]);
				int remaining = minutes - (int)(DateTime.Now - order.paidAt).TotalMinutes;
				if (minutes == 0)
					left[ids[i]] = -1;
				else if (remaining >= 0)
					left[ids[i]] = remaining;
				else
					left.Remove(ids[i]);
			}
		}
		List<object> items = new List<object>();
		foreach (KeyValuePair<string, int> item in left)
			items.Add(new { itemId = item.Key, status = 1, end_time = item.Value });
		return items.Count == 0 ? "0" : JsonSerializer.Serialize(new { items = items });
	}
}
