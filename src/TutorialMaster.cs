/*
 * Defines a component whose only method, Start, has an empty body.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorialMaster : MonoBehaviour
{
	void Start()
	{

	}
}
