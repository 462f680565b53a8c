/*
 * Serializable per-level record (time limit, number, start position) that also holds the currently
 * selected level through one lazily created static instance.
 */
using UnityEngine;
[System.Serializable]
public class LevelManager
{
	static LevelManager instance = null;
	[HideInInspector]
	public LevelManager currentLevel;
	public int Time;
    [HideInInspector]
    public int LevelNumber;
    public PlayerPosition position;
    LevelManager()
    {
    }

    public static LevelManager Instance
	{
		get
		{
			if(instance == null)
			{
				instance = new LevelManager ();
			}
			return instance;
		}
	}
}
