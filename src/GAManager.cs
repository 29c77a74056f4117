/*
 * Thin singleton over the static GameAnalytics API. Each method forwards its arguments unchanged
 * to the matching GameAnalytics call. The overloads differ only in the optional value, score or
 * level type passed along with the event.
 */
using GameAnalyticsSDK;
using UnityEngine;

public class GAManager : Singleton<GAManager> {

	public void LogDesignEvent(string eventString)
	{
		GameAnalytics.NewDesignEvent (eventString);
	}

	public void LogDesignEvent(string eventString,float value)
	{
		GameAnalytics.NewDesignEvent (eventString,value);
	}

	public void PurchaseEvent(string currency,int amount,string itemType,string itemID,string cartType)
	{
		GameAnalytics.NewBusinessEvent (currency,amount,itemType,itemID,cartType);
	}
		
	public void ProgressionEvent(GAProgressionStatus status, string EpisodeName, string LevelNo, string LevelType, int Score)
	{
		GameAnalytics.NewProgressionEvent (status, EpisodeName, LevelNo, LevelType, Score);
	}

	public void ProgressionEvent(GAProgressionStatus status,string EpisodeName,string LevelNo,int Score)
	{
		GameAnalytics.NewProgressionEvent (status,EpisodeName,LevelNo,Score);
	}


	public void ProgressionEvent(GAProgressionStatus status,string EpisodeName,string LevelNo)
	{
		GameAnalytics.NewProgressionEvent (status,EpisodeName,LevelNo);
	}
	 

}
