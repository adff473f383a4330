using UnityEngine;

// 현재 빈 상태
public class TitleManager : MonoBehaviour
{
	void Start()
	{

	}
}
