using System;

[Serializable]
public class UserProfile
{
	public string _id;
	public string name;
	public int level;
	public int gold;
	public int trips;
	public int passengers;
	public int tickets;
	public int trains;
	public int pass_mod;
	public bool online;
}
