/*
 * Central debug switchboard. Const flags switch off scene line drawing and verbose logging, while
 * error logging and on-screen text stay on. All output goes through one shared logAction delegate.
 * LogGUI finds or creates a named object that carries a GUIText, and caches that component in a
 * static field.
 */
using UnityEngine;
using System;
using Jalrinor.Cs;
using Jalrinor.GameObjects;
using Jalrinor.Components;

public class Dev
{
	/// <summary>
	/// Because the flag is const, every if (DEBUG) branch is settled at compile time; while it is
	/// false, the draw helpers and Log.D print nothing.
	/// </summary>
	public const bool DEBUG = false;
	
	const bool ERROR = true;
	
	const bool SHOW_TEXT = true;
	
	const string DEV = "_Dev";
	
	static GUIText guiText;
	
    
	/// <summary>
	/// This is the single sink for every message: Log.D and Log.E both call it, so replacing it
	/// redirects all output.
	/// </summary>
	static Action<object> logAction = Debug.Log;
	
	#region logic
	public static void DrawLine(Vector3 start, Vector3 end)
	{
		if (DEBUG)
		Debug.DrawLine(start, end);
	}
	
	public static void DrawLine(Vector3 start, Vector3 end, Color color)
	{
		if (DEBUG)
		Debug.DrawLine(start, end, color);
	}
	
	
	
	public static void DrawRay(Vector3 start, Vector3 dir, Color color)
	{
		if (DEBUG)
		Debug.DrawRay(start, dir, color);
	}
	#endregion

	#region log
    public static void LogAll(object message) {
    	Log.D(message);
    	LogGUI(message);
    }

    public static void LogGUI(object message) {
    	try{
	        // The component is kept after the first lookup, so later calls only set the text. If
	        // its object is destroyed, Unity's null comparison reports null and the lookup runs
	        // again.
	        if (guiText == null) {
	            guiText = DEV.FindOrNew().Get<GUIText>();
	        }
			guiText.text = message.ToString();
        }catch(Exception ex) {
    		Log.E(ex);
    	}
    }
    #endregion
    
    #region class
    public class Log
	{	
		public static void D(Func<String> func)
		{
    		try {
	        	if (DEBUG) {
	        	}
        	} catch (Exception ex) {
        		logAction(ex);
        	}
    	}
    	
		public static void D(object message)
		{
    		try {
	        	if (DEBUG) {
	               	logAction(message);
	        	}
        	} catch (Exception ex) {
        		logAction(message);
        		logAction(ex);
        	}
    	}
    	
       	public static void E(object message)
		{
			if (ERROR) {  
               	logAction(message);
         	}
        }
    }
    #endregion
}
