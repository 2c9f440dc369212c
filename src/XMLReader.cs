/*
 * Parses the settings XML into a new CONTROLLER.TeamList, one TeamInfo per team element in
 * document order, each with its players read by ReadPlayer and its fixtures read as opponent
 * indices. It then schedules an XMLLoaded message to Loader one frame later. Loader must be set
 * before ParseXML is called and must carry a MonoBehaviour, which hosts the coroutine.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Globalization;
using System.Xml;

/// <summary>
/// Reads the settings file (teams, their players in batting order and their group fixtures) into
/// CONTROLLER.TeamList, then tells the loader with an XMLLoaded message.
/// </summary>
public static class XMLReader
{
	public static GameObject Loader;
	
	public static void ParseXML(string xmlText)
	{
		XmlDocument doc = new XmlDocument();
		// Malformed XML throws here, before TeamList is replaced, so the earlier teams stay in
		// place.
		doc.LoadXml(xmlText);
		XmlNodeList teams = doc.DocumentElement.SelectNodes("team");
		// Each call makes a new array, so a second parse drops all figures held by the earlier
		// teams.
		CONTROLLER.TeamList = new TeamInfo[teams.Count];
		for (int i = 0; i < teams.Count; i++)
		{
			XmlElement node = (XmlElement)teams[i];
			TeamInfo team = new TeamInfo();
			team.teamName = node.GetAttribute("teamName");
			team.abbrevation = node.GetAttribute("abbrevation");
			team.rank = node.GetAttribute("rank");
			team.teamGroup = node.GetAttribute("teamGroup");
			// GetAttribute gives an empty string for a missing attribute, so a team without
			// CaptainIndex or KeeperIndex makes Int32.Parse throw and stops the whole parse
			// part-way.
			team.CaptainIndex = Int32.Parse(node.GetAttribute("CaptainIndex"));
			team.KeeperIndex = Int32.Parse(node.GetAttribute("KeeperIndex"));
			
			XmlNodeList players = node.SelectNodes("player");
			team.PlayerList = new PlayerInfo[players.Count];
			for (int p = 0; p < players.Count; p++)
				team.PlayerList[p] = ReadPlayer((XmlElement)players[p]);
			
			XmlNodeList matches = node.SelectNodes("match");
			team.MatchList = new MatchInfo[matches.Count];
			for (int m = 0; m < matches.Count; m++)
			{
				team.MatchList[m] = new MatchInfo();
				// Only the opponent index is read, and resultStr keeps its empty default until the
				// match is played.
				team.MatchList[m].teamID = Int32.Parse(((XmlElement)matches[m]).GetAttribute("teamID"));
			}
			CONTROLLER.TeamList[i] = team;
		}
		
		// The loader hears of it on the next frame, once every script of its scene has started.
		MonoBehaviour host = Loader.GetComponent(typeof(MonoBehaviour)) as MonoBehaviour;
		host.StartCoroutine(SendLoaded(Loader));
	}
	
	private static IEnumerator SendLoaded(GameObject loader)
	{
		yield return null;
		loader.SendMessage("XMLLoaded");
	}
	
	private static PlayerInfo ReadPlayer(XmlElement node)
	{
		PlayerInfo player = new PlayerInfo();
		player.PlayerName = node.GetAttribute("PlayerName");
		player.PlayedMatches = node.GetAttribute("PlayedMatches");
		player.PlayedInnings = node.GetAttribute("PlayedInnings");
		player.ConfidenceLevel = ReadFloat(node, "ConfidenceLevel");
		player.ConfidenceInc = ReadFloat(node, "ConfidenceInc");
		player.ConfidenceDec = ReadFloat(node, "ConfidenceDec");
		
		player.BatsmanList.BattingHand = node.GetAttribute("BattingHand");
		player.BatsmanList.Style = node.GetAttribute("Style");
		player.BatsmanList.Runs = node.GetAttribute("Runs");
		player.BatsmanList.Hundreds = node.GetAttribute("Hundreds");
		player.BatsmanList.Fifties = node.GetAttribute("Fifties");
		player.BatsmanList.Average = node.GetAttribute("Average");
		player.BatsmanList.SRate = node.GetAttribute("SRate");
		player.BatsmanList.Best = node.GetAttribute("Best");
		
		player.BowlerList.BowlingHand = node.GetAttribute("BowlingHand");
		player.BowlerList.bowlingRank = node.GetAttribute("bowlingRank");
		return player;
	}
	
	private static float ReadFloat(XmlElement node, string name)
	{
		// The invariant culture makes "0.5" parse as one half even where the device locale uses a
		// decimal comma; an absent attribute throws.
		return Single.Parse(node.GetAttribute(name), CultureInfo.InvariantCulture);
	}
}
