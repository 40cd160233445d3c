/*
 * Awake creates an enemy explosion pool with 20 items preloaded. Loading level 15, 16 or 18 also
 * creates a robot explosion pool of 8, and CrearExplosion spawns from that pool from then on.
 * Every level load unspawns whichever pools exist. CrearExplosion also clears ActivarGC_03.
 */
using UnityEngine;

public class PoolEnemigos : MonoBehaviour {
	
	public GameObject Explosion;
	public GameObject ExplosionRobot;
	public bool ActivarGC_03 = true;
	public bool ActivarGameCenter = true;
	
	
	
	private bool IsRobot;
	
	private BreedPool ExplosionPool;
	private BreedPool ExplosionPoolRobot;
	
	private void Awake ()
	{
		Breed.Instance().Create("ExplosionEnemigo",Explosion);
		ExplosionPool = Breed.Instance().Get("ExplosionEnemigo");
		ExplosionPool.Preload(20);
	}
		
	
	
	
	void OnLevelWasLoaded (int Level)
	{
		if(Level == 15 || Level == 16 ||Level == 18)
		{
			IsRobot = true;
			Breed.Instance().Create("ExplosionRobot",ExplosionRobot);
			ExplosionPoolRobot = Breed.Instance().Get("ExplosionRobot");
			ExplosionPoolRobot.Preload(8);
		}
		
		// The robot pool exists only after one of those levels has loaded, so both pools are
		// null-checked.
		if(ExplosionPool != null)
		ExplosionPool.UnspawnAll();
		if(ExplosionPoolRobot != null)
		ExplosionPoolRobot.UnspawnAll();
	}
	
	
	public void CrearExplosion (Vector3 PosicionExplosion)
	{
		if(IsRobot == false)
		{
			ExplosionPool.Spawn(PosicionExplosion, Quaternion.identity);
		}
		else
		{
			ExplosionPoolRobot.Spawn(PosicionExplosion, Quaternion.identity);
		}
		ActivarGC_03 = false;
	}
	
}
