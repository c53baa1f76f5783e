/*
 * Reads the game's data tables from text assets under Resources/Data and hands each one out as an
 * array of lines. Every property, and every getPathFile call, loads and splits the asset again, so
 * a caller that reuses the lines should keep the array.
 */
using System;
using UnityEngine;

/// <summary>
/// The game's data files under Resources/Data, each read as its lines with empty lines dropped.
/// </summary>
public static class FileManager
{
	public static string[] getQuestFile { get { return ReadLines("Quests"); } }
	public static string[] getTraitQuestFile { get { return ReadLines("TraitQuests"); } }
	public static string[] getQuestBonusFile { get { return ReadLines("QuestBonus"); } }
	public static string[] getEncounterFile { get { return ReadLines("Encounters"); } }
	public static string[] getEncounterBonusFile { get { return ReadLines("EncounterBonus"); } }
	public static string[] getForkFile { get { return ReadLines("Forks"); } }
	public static string[] getTraitFile { get { return ReadLines("Traits"); } }
	public static string[] getTraitBonusDataFile { get { return ReadLines("TraitBonus"); } }
	public static string[] getFillerFile { get { return ReadLines("Filler"); } }
	public static string[] getAttributeFile { get { return ReadLines("Attributes"); } }
	public static string[] getTipsFile { get { return ReadLines("Tips"); } }
	public static string[] getTrophyFile { get { return ReadLines("Trophies"); } }
	public static string[] getMapFile { get { return ReadLines("Maps"); } }
	public static string[] getPerkFile { get { return ReadLines("Perks"); } }

	/// <summary>
	/// One line a node of the path with that ID.
	/// </summary>
	public static string[] getPathFile(string pathID)
	{
		return ReadLines("Paths/" + pathID);
	}

	private static string[] ReadLines(string fileName)
	{
		// Resources.Load gives null for a missing asset, so a wrong file name throws here rather
		// than giving an empty array.
		string text = Resources.Load<TextAsset>("Data/" + fileName).text;
		// Removing every \r first makes CRLF and LF files split alike, and RemoveEmptyEntries then
		// drops blank lines, so "a\r\n\r\nb" gives two lines, a and b.
		return text.Replace("\r", string.Empty).Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
	}
}
