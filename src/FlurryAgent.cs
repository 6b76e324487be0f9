/*
 * Lazily created singleton that forwards analytics calls to Android through the Java bridge. Every
 * method first checks the static enabled flag and wraps its work in try/catch, so exceptions go to
 * Dev.Log.E instead of reaching the caller. Simple events call logEvent on the current Unity
 * activity. Events with parameters first copy them into a java.util.HashMap through raw JNI calls.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class FlurryAgent: IDisposable {
	private static FlurryAgent _instance = null;
	private AndroidJavaClass cls_FlurryAgent;
	/// <summary>
	/// This flag is shared by every instance, and each method checks it before touching Java, so no
	/// Java call is made while it is false.
	/// </summary>
	private static bool enabled = false;
	
	public void Dispose(){
		try {
            if (enabled) {
				cls_FlurryAgent.Dispose();
            }
        } catch (Exception ex) {
            Dev.Log.E(ex);
        }
	}

	public void logEvent(string eventId){
		try {
            if (enabled) {
				// Looks up the current activity on every call and invokes its logEvent method with
				// one string; if the activity has no such method, the bridge throws and the catch
				// logs the exception.
				AndroidJavaClass jo = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
				jo.GetStatic<AndroidJavaObject>("currentActivity").Call("logEvent", eventId);
            }
        } catch (Exception ex) {
            Dev.Log.E(ex);
        }
	}
	
	public void logEvent(string eventId, Dictionary<string, string> parameters){
		try {
            if (enabled) {
				using (AndroidJavaObject javaMap = new AndroidJavaObject("java.util.HashMap")) {
					// The put method ID is fetched once and reused for every entry; its signature
					// takes and returns Object, which matches HashMap.put.
					IntPtr method_Put = AndroidJNIHelper.GetMethodID(javaMap.GetRawClass(), "put", "(Ljava/lang/Object;Ljava/lang/Object;)Ljava/lang/Object;"); 
					object[] args = new object[2];
					foreach (KeyValuePair<string, string> kvp in parameters) {
						// Pairs with a null or empty key or value are skipped, so
						// {"level":"3","mode":""} sends only level.
						if(!string.IsNullOrEmpty(kvp.Key) && !string.IsNullOrEmpty(kvp.Value)){
							// Each Java string is disposed right after put; the map holds its own
							// Java reference, so the stored entries stay alive.
							using(AndroidJavaObject key = new AndroidJavaObject("java.lang.String", kvp.Key)) {
								using(AndroidJavaObject value = new AndroidJavaObject("java.lang.String", kvp.Value)) {
									args [0] = key;
									args [1] = value;
									AndroidJNI.CallObjectMethod(javaMap.GetRawObject(), method_Put, AndroidJNIHelper.CreateJNIArgArray(args));
								}
							}
						}
					}
					
					AndroidJavaClass jo = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
					jo.GetStatic<AndroidJavaObject>("currentActivity").Call("logEvent", eventId, javaMap);
					javaMap.Dispose();
				}
            }
        } catch (Exception ex) {
            Dev.Log.E(ex);
        }
	}
	public void onEndSession() {
        try {
            if (enabled) {
				using (AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
					using (AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity")) {
						cls_FlurryAgent.CallStatic("onEndSession", activity);
					}
				}
            }
        } catch (Exception ex) {
            Dev.Log.E(ex);
        }
    }

    public void onError(string errorId, string message, string errorClass) {
        try {
            if (enabled) {
				cls_FlurryAgent.CallStatic("onError", errorId, message, errorClass);
            }
        } catch (Exception ex) {
            Dev.Log.E(ex);
        }
    }

    public void onPageView() {
        try {
            if (enabled) {
				cls_FlurryAgent.CallStatic("onPageView");
            }
        } catch (Exception ex) {
            Dev.Log.E(ex);
        }
    }

    public void onStartSession(string apiKey) {
        try {
            if (enabled) {
            }
        } catch (Exception ex) {
            Dev.Log.E(ex);
        }
    }

    public void setAge(int age) {
        try {
            if (enabled) {
            }
        } catch (Exception ex) {
            Dev.Log.E(ex);
        }
    }

    public void setContinueSessionMillis(long milliseconds) {
        try {
            if (enabled) {
            }
        } catch (Exception ex) {
            Dev.Log.E(ex);
        }
    }

    /// <summary>
    /// The parameter shadows the static flag, so this check reads the argument and not the shared
    /// enabled field.
    /// </summary>
    public void setLogEnabled(bool enabled) {
        try {
            if (enabled) {
            }
        } catch (Exception ex) {
            Dev.Log.E(ex);
        }
    }

    public void setReportLocation(bool reportLocation) {
        try {
            if (enabled) {
            }
        } catch (Exception ex) {
            Dev.Log.E(ex);
        }
    }

    public void setUserID(string userId) {
        try {
            if (enabled) {
            }
        } catch (Exception ex) {
            Dev.Log.E(ex);
        }
    }
	
	/// <summary>
	/// The instance is created on first access without locking. The constructor is public, so other
	/// instances can exist, but they all share the static enabled flag.
	/// </summary>
	public static FlurryAgent Instance{
    	get{
    		if(_instance == null) {
    			_instance = new FlurryAgent();
    		}
    		return _instance;
    	}
    }

	public FlurryAgent() {
    	if (enabled) {
    	}
	}
}
