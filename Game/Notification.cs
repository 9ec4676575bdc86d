using UnityEngine;

/// <summary>
/// A notification carries a sender, a name and optional data. The two-argument constructor leaves
/// data null, so receivers should check it before use.
/// </summary>
public class Notification  {
  
   
	public Component sender;				// Who said it
	public string       name;               // The name of the notification
	public object       data;               // The Data. It can by of any object type

	/// <summary>
	/// Initializes a new instance of the Notification class.
	/// </summary>
	/// <param name="aSender">The sender.</param>
	/// <param name="aName">The notification's name.</param>
	public Notification( Component  aSender, string aName )
	{
		this.sender = aSender;
		this.name   = aName;
		this.data   = null;
	}

	public Notification( Component aSender, string aName, object aData )
	{
		this.sender = aSender;
		this.name   = aName;
		this.data   = aData;
	}


}
