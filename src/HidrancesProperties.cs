/*
 * Exposes its Inspector-set obstacle list through a static Instance assigned in Awake.
 */
using System.Collections.Generic;
using UnityEngine;

public class HidrancesProperties : MonoBehaviour {

    public static HidrancesProperties Instance { get; private set; }
    public List<Obstacle> obstacles;

    void Awake() {
        Instance = this;
    }

	void Start () {
	    
	}
	
	void Update () {
	
	}
}
