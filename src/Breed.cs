/*
 * Holds one lazily created, shared registry of named BreedPool objects in an untyped ArrayList,
 * where callers create pools from a name and prefab, look them up by name, and remove them after
 * clearing.
 */
using UnityEngine;
using System.Collections;

public class Breed
{
	
	ArrayList pools;
	
	public Breed()
	{
		pools = new ArrayList();
	}
	
	static public Breed instance = null;
	static public Breed Instance() 
	{
		if (instance == null)
		{
       		instance = new Breed();
		}
		return instance;
	}
	
	// Create a new pool
	public BreedPool Create(string name, GameObject prefab)
	{
		BreedPool newPool = new BreedPool(name, prefab);
		pools.Add(newPool);
		
		return newPool;
	}
	
	public void Remove(string name)
	{
		// Walks backwards so RemoveAt never skips an entry, and clears and removes every pool with
		// the name, since Create allows duplicate names.
		for (int i=pools.Count-1; i>=0; i--)
		{
			BreedPool removePool = (pools[i] as BreedPool);
			if (removePool.name == name)
			{ 
				removePool.Clear(); 
				pools.RemoveAt(i);
			}
		}
	}
	
	public void RemoveAll()
	{
		while (pools.Count > 0)
		{
			this.Remove((pools[0] as BreedPool).name);
		}
	}
	
	
	// Get BreedPool by name
	public BreedPool Get(string name)
	{
		for (int i=0; i<pools.Count; i++)
		{
        	if ((pools[i] as BreedPool).name == name)
			{ 
				return (pools[i] as BreedPool);
			}
		}
		return null;
	}
}
