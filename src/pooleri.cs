/*
 * Pool of pre-spawned hylky instances laid out in a grid with laneCount columns. Uusi and Seuraava
 * step through the pool with laskuri as a wrapping index.
 */
using UnityEngine;

public class pooleri : MonoBehaviour {
	
	public Transform hylky;
	public Transform[] hylyt;
	public int hylkyCount=20;
	public int laskuri;
	public Transform paalupaikka;
	public float pykalaX=5;
	public float pykalaZ=15;
	public int laneCount=4;

	
	void Start ()
	{

		// Integer division drops the remainder: hylkyCount 22 with laneCount 4 gives 5 rows, so 20
		// slots.
		hylyt = new Transform[hylkyCount/laneCount*laneCount];

		    for (int i = 0; i < hylkyCount/laneCount; i ++)
		    {
		        for (int j = 0; j < laneCount; j ++)
		        {
		        // Column j steps pykalaX along x, and row i steps pykalaZ backwards along z from
		        // paalupaikka.
		        hylyt[j+i*laneCount] = Instantiate(hylky, paalupaikka.position+new Vector3(pykalaX*j,0,pykalaZ*i*-1), Quaternion.identity) as Transform;
		        hylyt[j+i*laneCount].SendMessage ("Hold");
		        }
		    }
	}
	
	void Update ()
	{
		if(Input.GetKeyDown("n"))Seuraava ();
		
	}
	
	public void Seuraava ()
	{
		hylyt[laskuri].SendMessage("Hold");
		laskuri++;
		if (laskuri >= hylyt.Length)laskuri=0;
		
		
	}
	
	public void Uusi (Vector3 pos, Quaternion rot, Vector3 velo, float energy)
	{
		// Reuses the current slot: it moves it, turns on gravity and pushes it with velo scaled by
		// energy, then advances laskuri and wraps it to 0 after the last slot.
		hylyt[laskuri].position=pos;
		hylyt[laskuri].rotation=rot;
		hylyt[laskuri].rigidbody.useGravity=true;
		hylyt[laskuri].rigidbody.AddForce(velo*energy);
		laskuri++;
		if (laskuri >= hylyt.Length)laskuri=0;
		
	}
	

}
