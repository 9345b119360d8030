/*
 * Wraps one Java-side object fetched through JNI and forwards named method calls to it; any
 * exception from a call is logged and swallowed.
 */
using UnityEngine;

public class AndroidComm
{
	static AndroidJavaObject androidComm = null;
    private static AndroidComm instance;

	public AndroidComm()
	{
		AndroidJNIHelper.debug = true;
		// The class handle is only needed for the static lookup, so it is disposed as soon as the
		// object is fetched.
		using (AndroidJavaClass jc = new AndroidJavaClass("pt.cyrinor.fentaren.AndroidComm"))
		{
			androidComm = jc.CallStatic<AndroidJavaObject>("instance");
		}
	}

	public static AndroidComm Instance
	{
		get 
		{
			if (instance == null)
			{
				instance = new AndroidComm ();
			}

			return instance;
		}
	}

	public void AndroidCall(string method, params object[] args )
	{
		try 
		{
			DebugHelper.Log ("Android Comm: Calling " + method + " with args " + args);
			androidComm.Call (method, args);
		}
        catch (System.Exception e)
        {
			DebugHelper.Log ("Error: " + method + ", " + e.ToString ());
        }
	}
}
