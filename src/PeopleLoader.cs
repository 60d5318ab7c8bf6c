/*
 * Hands out DancePeople prefabs for adults and children at random, with no repeats until a pool
 * runs dry. Each pick moves from the free list to the used list, and an empty free list is
 * refilled from the used one.
 */
using UnityEngine;
using System.Collections.Generic;

public class PeopleLoader : MonoBehaviour {

	private static PeopleLoader _loader;
	public static PeopleLoader loader
	{
		get
		{
			if(_loader == null)
			{
				_loader = FindObjectOfType(typeof (PeopleLoader)) as PeopleLoader;
			}
			return _loader;
		}
	}

	public List<DancePeople> childList = new List<DancePeople>();
	public List<DancePeople> usedChildList = new List<DancePeople>();
	public List<DancePeople> adultList = new List<DancePeople>();
	public List<DancePeople> usedAdultList = new List<DancePeople>();


	public DancePeople GetAdultPrefab()
	{
		return PeopleLoader.GetPrefab(ref adultList,ref usedAdultList);
	}
	public DancePeople GetChildPrefab()
	{
		return PeopleLoader.GetPrefab(ref childList,ref usedChildList);
	}

	private static DancePeople GetPrefab(ref List<DancePeople> freeList, ref List<DancePeople> busyList)
	{
		DancePeople r = null;
		if(freeList.Count <= 0)
		{
			freeList.AddRange(busyList);
			busyList.Clear();
		}
		// Both lists are empty, so this returns null and callers must handle it.
		if(freeList.Count == 0)
		{
			return null;
		}
		
		int n = Random.Range(0,freeList.Count*100);
		r = freeList[n%freeList.Count];
		freeList.Remove(r);
		busyList.Add(r);
		
		return r;
	}
}
