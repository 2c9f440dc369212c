using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// The game's link to the Facebook plug-in: the log-in, whose outcome goes to the menu, and the
/// request for the user's name, whose answer arrives through the plug-in's graph request event.
/// </summary>
public class FacebookUI
{
	public static void ShowFBLogin()
	{
		FacebookAndroidManager.loginDidSucceedEvent -= LoginSucceeded;
		FacebookAndroidManager.loginDidSucceedEvent += LoginSucceeded;
		FacebookAndroidManager.loginDidFailEvent -= LoginFailed;
		FacebookAndroidManager.loginDidFailEvent += LoginFailed;
		FacebookAndroid.login();
	}
	
	public static void GetUserName()
	{
		FacebookAndroid.graphRequest("me", "GET", new Dictionary<string, string>());
	}
	
	private static void LoginSucceeded()
	{
		MenuModel.instance.SuccessfulLogin();
	}
	
	private static void LoginFailed(string error)
	{
		MenuModel.instance.authDidFail(error);
	}
}
