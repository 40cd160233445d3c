/*
 * Attacks Target on a cooldown: Update counts AttackTimer down, clamps it at zero and then calls
 * Attack, which takes 10 health when Target is within 2.5 units and in front.
 */
using UnityEngine;

public class EnemyAttack : MonoBehaviour 
{

	public GameObject Target;
	public float AttackTimer;
	public float CoolDown;


	void Start () 
	{
		AttackTimer = 0;
		// This overrides any inspector value, and the first Update attacks at once because the
		// timer starts at 0.
		CoolDown = 2.0f; 
	}

	void Update () 
	{
	
		if( AttackTimer > 0)
		{
			AttackTimer -= Time.deltaTime;
		}

		if( AttackTimer < 0 )
		{
			AttackTimer = 0;
		}

		if( AttackTimer == 0 )
		{
			Attack();
			AttackTimer = CoolDown;
		}
	}

	void Attack()
	{
		float Distance = Vector3.Distance(Target.transform.position, transform.position);

		int Signo = -1;

		Vector3 Dir = ( Target.transform.position - transform.position).normalized;

		float Direction = Vector3.Dot(Dir, transform.forward);

		Debug.Log(Direction);
		
		if( Distance < 2.5f && Direction > 0)
		{
			PlayerHealth playerh = (PlayerHealth) Target.GetComponent( "PlayerHealth" );
			playerh.AjustarSaludActual(10,Signo);
		}
	}
}
