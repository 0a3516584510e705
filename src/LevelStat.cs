/*
 * Progress for one level, written and read in a fixed order: name, completed, star_got,
 * best_steps. load stops at the first failed read and returns false.
 */
using UnityEngine;
public class LevelStat
{
	public string name;
	public bool completed;
	public bool star_got;
	public int best_steps;
	


	public void save(LittleStreamWriter lsw)
	{
		lsw.Write(name);
		lsw.Write(completed);
		lsw.Write(star_got);
		lsw.Write(best_steps);
	}
	public bool load(LittleStreamReader lsr)
	{
		bool success=true;

		success= lsr.Read(out name);
		if(!success) return success;

		success= lsr.Read(out completed);
		if(!success) return success;

		success= lsr.Read(out star_got);
		if(!success) return success;

		success=lsr.Read(out best_steps);
		if(!success) return success;

		return success;
	}
}
