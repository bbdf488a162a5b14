using UnityEngine;

public class ActingSchoolScene : MonoBehaviour
{
	public static int actingSchoolInt; // 0 is no acting school
}
