/*
 * Drives the level-select menu. Start hides level locks according to the saved "ul" count. Each
 * l_enter call shows one level panel and hides the list and two buttons, and the matching back
 * call reverses it. Each level method loads a fixed scene index.
 */
using UnityEngine;

public class Menu_control : MonoBehaviour
{
	public GameObject l1;
	public GameObject bb,sb,p1,p2,p3,p4,p5,p6;
	public GameObject lock1,lock2,lock3,lock4,lock5;
	int unlockedLevels;

	void Awake()
	{
	}

	// Use this for initialization
	void Start ()
	{
		// GetInt returns 0 when "ul" is unset. A count of n hides lock1 through lock(n-1). Values
		// outside 2 to 6 hide nothing, so every lock stays shown.
		unlockedLevels = PlayerPrefs.GetInt ("ul");

		if(unlockedLevels == 2)
		{
			lock1.gameObject.SetActive (false);
		}
		if (unlockedLevels == 3) 
		{
			lock1.gameObject.SetActive (false);
			lock2.gameObject.SetActive (false);

		}
		if (unlockedLevels == 4) 
		{
			lock1.gameObject.SetActive (false);
			lock2.gameObject.SetActive (false);
			lock3.gameObject.SetActive (false);
		}
		if (unlockedLevels == 5) 
		{
			lock1.gameObject.SetActive (false);
			lock2.gameObject.SetActive (false);
			lock3.gameObject.SetActive (false);
			lock4.gameObject.SetActive (false);
		}
		if (unlockedLevels == 6) 
		{
			lock1.gameObject.SetActive (false);
			lock2.gameObject.SetActive (false);
			lock3.gameObject.SetActive (false);
			lock4.gameObject.SetActive (false);
			lock5.gameObject.SetActive (false);
		}





	}

	/// <summary>
	/// Scene 0 is loaded as the main menu.
	/// </summary>
	public void m_menu()
	{

		Application.LoadLevel (0);
	}

	/// <summary>
	/// l_enter opens p1, and l_enterN opens p(N+1).
	/// </summary>
	public void l_enter()
	{
		l1.SetActive (false);
		p1.SetActive (true);

		bb.SetActive (false);
		sb.SetActive (false);
	}

	public void l_enter1()
	{
		l1.SetActive (false);
		p2.SetActive (true);

		bb.SetActive (false);
		sb.SetActive (false);
	}

	public void l_enter2()
	{
		l1.SetActive (false);
		p3.SetActive (true);

		bb.SetActive (false);
		sb.SetActive (false);
	}

	public void l_enter3()
	{
		l1.SetActive (false);
		p4.SetActive (true);

		bb.SetActive (false);
		sb.SetActive (false);
	}

	public void l_enter4()
	{
		l1.SetActive (false);
		p5.SetActive (true);

		bb.SetActive (false);
		sb.SetActive (false);
	}

	public void l_enter5()
	{
		l1.SetActive (false);
		p6.SetActive (true);

		bb.SetActive (false);
		sb.SetActive (false);
	}


	/// <summary>
	/// levelN loads scene N+1, so level1 loads scene 2 and level6 loads scene 7.
	/// </summary>
	public void level1()
	{
		Application.LoadLevel (2);
	}

	public void level2()
	{
		Application.LoadLevel (3);
	}

	public void level3()
	{
		Application.LoadLevel (4);
	}

	public void level4()
	{
		Application.LoadLevel (5);
	}

	public void level5()
	{
		Application.LoadLevel (6);
	}
	public void level6()
	{
		Application.LoadLevel (7);
	}

	/// <summary>
	/// backN hides pN and restores the list and both buttons.
	/// </summary>
	public void back1()
	{
		l1.SetActive (true);
		p1.SetActive (false);

		bb.SetActive (true);
		sb.SetActive (true);
	}

	public void back2()
	{
		l1.SetActive (true);
		p2.SetActive (false);

		bb.SetActive (true);
		sb.SetActive (true);
	}
	public void back3()
	{
		l1.SetActive (true);
		p3.SetActive (false);

		bb.SetActive (true);
		sb.SetActive (true);
	}
	public void back4()
	{
		l1.SetActive (true);
		p4.SetActive (false);

		bb.SetActive (true);
		sb.SetActive (true);
	}
	public void back5()
	{
		l1.SetActive (true);
		p5.SetActive (false);

		bb.SetActive (true);
		sb.SetActive (true);
	}
	public void back6()
	{
		l1.SetActive (true);
		p6.SetActive (false);

		bb.SetActive (true);
		sb.SetActive (true);
	}


}
