using UnityEngine;

public class SoapMovement : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		
	}
}
