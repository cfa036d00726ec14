using UnityEngine;

/// <summary>
/// Bridge to the host app. Each request goes to RequestHandler, which the platform plugs in; its
/// answer ("true"/"false") is handed to the request's callback. With no platform the answer is
/// "false".
/// </summary>
public class ExternalInterfaceHandler : MonoBehaviour {

	public delegate void ReceivedCallBack(eEXTERNAL_REQ_TYPE eRequestType, string strRequestedData, string result);

	public static System.Func<eEXTERNAL_REQ_TYPE, string, string> RequestHandler;

	public eEXTERNAL_BackGround_FullAds ExternalBackGroundAds;
	public eEXTERNAL_Build_Type BuildType;

	static ExternalInterfaceHandler _instance;

	public static ExternalInterfaceHandler Instance
	{
		get
		{
			if(_instance == null)
			{
				GameObject o = new GameObject("ExternalInterfaceHandler");
				_instance = o.AddComponent<ExternalInterfaceHandler>();
				DontDestroyOnLoad(o);
			}
			return _instance;
		}
	}

	public void SendRequest(eEXTERNAL_REQ_TYPE type, string data = "", ReceivedCallBack callback = null)
	{
		string result = RequestHandler != null ? RequestHandler(type, data) : "false";
		if(callback != null)
			callback(type, data, result);
	}
}
