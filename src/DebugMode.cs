/*
 * A serializable pair of debug flags, both false by default.
 */
using UnityEngine;
using System;

[Serializable]
public class DebugMode  {	
	public bool canLanguageChangeManually = false;
	public bool isForOneSceneTest = false;
}
