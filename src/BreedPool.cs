using UnityEngine;
using System.Collections;

/// <summary>
/// Pool of instances of one prefab, created through Breed. Spawn reuses a returned instance or
/// instantiates a new one and sends it OnSpawn(BreedPool); Unspawn sends OnUnspawn and keeps the
/// instance inactive until it is spawned again.
/// </summary>
public class BreedPool
{
	public string name;
	
	GameObject prefab;
	ArrayList disponibles;
	ArrayList activos;
	
	public BreedPool(string name, GameObject prefab)
	{
		this.name = name;
		this.prefab = prefab;
		disponibles = new ArrayList();
		activos = new ArrayList();
	}
	
	// Creates instances ahead of time, inactive until spawned
	public void Preload(int cantidad)
	{
		for (int i=0; i<cantidad; i++)
		{
			GameObject instancia = (GameObject)Object.Instantiate(prefab);
			instancia.SetActive(false);
			disponibles.Add(instancia);
		}
	}
	
	public GameObject Spawn(Vector3 posicion, Quaternion rotacion)
	{
		GameObject instancia = null;
		// Instances destroyed by a scene load are dropped
		while (instancia == null && disponibles.Count > 0)
		{
			instancia = disponibles[disponibles.Count-1] as GameObject;
			disponibles.RemoveAt(disponibles.Count-1);
		}
		if (instancia == null)
		{
			instancia = (GameObject)Object.Instantiate(prefab);
		}
		instancia.transform.position = posicion;
		instancia.transform.rotation = rotacion;
		instancia.SetActive(true);
		activos.Add(instancia);
		instancia.SendMessage("OnSpawn", this, SendMessageOptions.DontRequireReceiver);
		return instancia;
	}
	
	public void Unspawn(GameObject instancia)
	{
		if (!activos.Contains(instancia))
		{
			return;
		}
		activos.Remove(instancia);
		if (instancia == null)
		{
			return;
		}
		instancia.SendMessage("OnUnspawn", SendMessageOptions.DontRequireReceiver);
		instancia.SetActive(false);
		disponibles.Add(instancia);
	}
	
	public void UnspawnAll()
	{
		while (activos.Count > 0)
		{
			GameObject instancia = activos[0] as GameObject;
			if (instancia == null)
			{
				activos.RemoveAt(0);
			}
			else
			{
				Unspawn(instancia);
			}
		}
	}
	
	// Destroys every instance of the pool
	public void Clear()
	{
		foreach (GameObject instancia in activos)
		{
			if (instancia != null) Object.Destroy(instancia);
		}
		foreach (GameObject instancia in disponibles)
		{
			if (instancia != null) Object.Destroy(instancia);
		}
		activos.Clear();
		disponibles.Clear();
	}
}
