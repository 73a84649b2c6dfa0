/*
 * Shows a live five-car leaderboard for a race scene. Start clears the shared per-car counters in
 * GlobalData and starts SortingCar. Once a second, SortingCar builds five Employee entries from
 * those counters, naming the player's car (picked by GlobalData.iCarNo) with stringToEdit. It
 * sorts them with BubbleSorter and Employee.RhsIsGreater, then writes names, the player's place
 * and highlight sprites into the UI. Counters are reread on each refresh, so changes made to
 * GlobalData between refreshes appear on the next one; Update separately shows the lap counter,
 * and OnRetry reloads the scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

class MainEntryPoint : MonoBehaviour
{
	/// <summary>
	/// The player's place is shown two ways: txtPos as "n/5" and txtPos2 as an ordinal such as
	/// "3rd". Both keep their old text if no row matches the player's name.
	/// </summary>
	public Text txtPos;
	public Text txtPos2;
	/// <summary>
	/// Shows "lap/total" and is refreshed every frame by Update.
	/// </summary>
	public Text txtLapNo;
	/// <summary>
	/// Leaderboard rows: txtNo1 is the top row for the highest count, down to txtNo5 for the
	/// lowest. Each row gets "place name".
	/// </summary>
	public Text txtNo1;
	public Text txtNo2;
	public Text txtNo3;
	public Text txtNo4;
	public Text txtNo5;
	/// <summary>
	/// Sprite for the row holding the player; imgOther goes on every other row.
	/// </summary>
	public Sprite imgPlayer;
	public Sprite imgOther;
	/// <summary>
	/// Row backgrounds paired with txtNo1 to txtNo5. Each needs an Image component, which is
	/// fetched with GetComponent on every refresh.
	/// </summary>
	public GameObject imgBg1;    
	public GameObject imgBg2;    
	public GameObject imgBg3;    
	public GameObject imgBg4;    
	public GameObject imgBg5;    
	
	/// <summary>
	/// Player's display name, and also the key used to find the player's row after sorting. If it
	/// equals one of the fixed car names, both rows count as the player, and the row processed
	/// later (the higher place) sets txtPos last.
	/// </summary>
	public string stringToEdit = "Player";
	void OnGUI()
	{
	}
	
	/// <summary>
	/// Resets every car counter and the finish flag before the first refresh, so a reload via
	/// OnRetry starts from zero. iLevelNo and iCarNo are left as they are.
	/// </summary>
	void Start()
	{
		GlobalData.iDragonNo = 0;
		GlobalData.iEagleNo = 0;
		GlobalData.iJaguarNo = 0;
		GlobalData.iTigerNo = 0;
		GlobalData.iPetiteXS = 0;
		GlobalData.iLapNo = 1;
		GlobalData.isFinish = false;
		// Starts the self-restarting refresh loop, which runs once immediately and then once per
		// second.
		StartCoroutine(SortingCar());      
	}
	
	void Update()
	{
		// Example: lap 2 of a 3-lap level shows "2/3".
		txtLapNo.text = "" + GlobalData.iLapNo + "/" + GlobalData.iLevelNo; 
	}
	
	/// <summary>
	/// The five branches differ only in which entry carries stringToEdit instead of its car name:
	/// iCarNo 1 to 5 picks Dragon, Eagle, Jaguar, Tiger or PetiteXS. Any other value updates
	/// nothing but still schedules the next refresh.
	/// </summary>
	IEnumerator SortingCar()
	{
		if (GlobalData.iCarNo == 1)
		{
			Employee[] employees = {
				new Employee(stringToEdit, GlobalData.iDragonNo),
				new Employee("Eagle", GlobalData.iEagleNo),
				new Employee("Jaguar", GlobalData.iJaguarNo),
				new Employee("Tiger", GlobalData.iTigerNo),
				new Employee("PetiteXS", GlobalData.iPetiteXS)};
			// After Sort the array is in ascending count order, so index 0 is last place. Example:
			// counts Dragon 3, Eagle 1, Jaguar 2, Tiger 0, PetiteXS 4 sort to Tiger, Eagle,
			// Jaguar, Dragon, PetiteXS, which puts PetiteXS first.
			CompareOp employeeCompareOp = new CompareOp(Employee.RhsIsGreater);
			BubbleSorter.Sort(employees, employeeCompareOp);
			// Index i maps to place 5 − i. The if chain below writes that place's row and
			// background and, for the player, txtPos and txtPos2.
			int i=0;
			while (i < employees.Length)
			{
				if (i == 0)
				{                
					txtNo5.text = "5 " + employees[i].ToString();
					// The player is found by name comparison only, not by which slot it started
					// in.
					if (employees[i].ToString() == stringToEdit)
					{
						txtPos.text = "5/5";
						txtPos2.text = "5th";						
						imgBg5.GetComponent<Image>().sprite = imgPlayer;
					}
					else
					{
						imgBg5.GetComponent<Image>().sprite = imgOther;
					}
				}
				if (i == 1)
				{
					txtNo4.text = "4 " + employees[i].ToString();
					if (employees[i].ToString() == stringToEdit)
					{
						txtPos.text = "4/5";
						txtPos2.text = "4th";						
						imgBg4.GetComponent<Image>().sprite = imgPlayer;
					}
					else
					{
						imgBg4.GetComponent<Image>().sprite = imgOther;
					}
				}
				if (i == 2)
				{
					txtNo3.text = "3 " + employees[i].ToString();
					if (employees[i].ToString() == stringToEdit)
					{
						txtPos.text = "3/5";
						txtPos2.text = "3rd";						
						imgBg3.GetComponent<Image>().sprite = imgPlayer;
					}
					else
					{
						imgBg3.GetComponent<Image>().sprite = imgOther;
					}
				}
				if (i == 3)
				{
					txtNo2.text = "2 " + employees[i].ToString();
					if (employees[i].ToString() == stringToEdit)
					{
						txtPos.text = "2/5";
						txtPos2.text = "2nd";						
						imgBg2.GetComponent<Image>().sprite = imgPlayer;
					}
					else
					{
						imgBg2.GetComponent<Image>().sprite = imgOther;
					}
				}
				if (i == 4)
				{
					txtNo1.text = "1 " + employees[i].ToString();
					if (employees[i].ToString() == stringToEdit)
					{
						txtPos.text = "1/5";
						txtPos2.text = "1st";						
						imgBg1.GetComponent<Image>().sprite = imgPlayer;
					}
					else
					{
						imgBg1.GetComponent<Image>().sprite = imgOther;
					}
				}
				i++;
			}
		}
		else if (GlobalData.iCarNo == 2)
		{		
			// Player drives the second car, so its name replaces Eagle.
			Employee[] employees = {
				new Employee("Dragon", GlobalData.iDragonNo),
				new Employee(stringToEdit, GlobalData.iEagleNo),
				new Employee("Jaguar", GlobalData.iJaguarNo),
				new Employee("Tiger", GlobalData.iTigerNo),
				new Employee("PetiteXS", GlobalData.iPetiteXS)};
			CompareOp employeeCompareOp = new CompareOp(Employee.RhsIsGreater);
			BubbleSorter.Sort(employees, employeeCompareOp);
			int i=0;
			while (i < employees.Length)
			{
				if (i == 0)
				{                
					txtNo5.text = "5 " + employees[i].ToString();
					if (employees[i].ToString() == stringToEdit)
					{
						txtPos.text = "5/5";
						txtPos2.text = "5th";						
						imgBg5.GetComponent<Image>().sprite = imgPlayer;
					}
					else
					{
						imgBg5.GetComponent<Image>().sprite = imgOther;
					}
				}
				if (i == 1)
				{
					txtNo4.text = "4 " + employees[i].ToString();
					if (employees[i].ToString() == stringToEdit)
					{
						txtPos.text = "4/5";
						txtPos2.text = "4th";						
						imgBg4.GetComponent<Image>().sprite = imgPlayer;
					}
					else
					{
						imgBg4.GetComponent<Image>().sprite = imgOther;
					}
				}
				if (i == 2)
				{
					txtNo3.text = "3 " + employees[i].ToString();
					if (employees[i].ToString() == stringToEdit)
					{
						txtPos.text = "3/5";
						txtPos2.text = "3rd";						
						imgBg3.GetComponent<Image>().sprite = imgPlayer;
					}
					else
					{
						imgBg3.GetComponent<Image>().sprite = imgOther;
					}
				}
				if (i == 3)
				{
					txtNo2.text = "2 " + employees[i].ToString();
					if (employees[i].ToString() == stringToEdit)
					{
						txtPos.text = "2/5";
						txtPos2.text = "2nd";						
						imgBg2.GetComponent<Image>().sprite = imgPlayer;
					}
					else
					{
						imgBg2.GetComponent<Image>().sprite = imgOther;
					}
				}
				if (i == 4)
				{
					txtNo1.text = "1 " + employees[i].ToString();
					if (employees[i].ToString() == stringToEdit)
					{
						txtPos.text = "1/5";
						txtPos2.text = "1st";						
						imgBg1.GetComponent<Image>().sprite = imgPlayer;
					}
					else
					{
						imgBg1.GetComponent<Image>().sprite = imgOther;
					}
				}
				i++;
			}		
		}
		else if (GlobalData.iCarNo == 3)
		{        
			// Player drives the third car, so its name replaces Jaguar.
			Employee[] employees = {
				new Employee("Dragon", GlobalData.iDragonNo),
				new Employee("Eagle", GlobalData.iEagleNo),
				new Employee(stringToEdit, GlobalData.iJaguarNo),
				new Employee("Tiger", GlobalData.iTigerNo),
				new Employee("PetiteXS", GlobalData.iPetiteXS)};
			CompareOp employeeCompareOp = new CompareOp(Employee.RhsIsGreater);
			BubbleSorter.Sort(employees, employeeCompareOp);
			int i=0;
			while (i < employees.Length)
			{
				if (i == 0)
				{                
					txtNo5.text = "5 " + employees[i].ToString();
					if (employees[i].ToString() == stringToEdit)
					{
						txtPos.text = "5/5";
						txtPos2.text = "5th";						
						imgBg5.GetComponent<Image>().sprite = imgPlayer;
					}
					else
					{
						imgBg5.GetComponent<Image>().sprite = imgOther;
					}
				}
				if (i == 1)
				{
					txtNo4.text = "4 " + employees[i].ToString();
					if (employees[i].ToString() == stringToEdit)
					{
						txtPos.text = "4/5";
						txtPos2.text = "4th";						
						imgBg4.GetComponent<Image>().sprite = imgPlayer;
					}
					else
					{
						imgBg4.GetComponent<Image>().sprite = imgOther;
					}
				}
				if (i == 2)
				{
					txtNo3.text = "3 " + employees[i].ToString();
					if (employees[i].ToString() == stringToEdit)
					{
						txtPos.text = "3/5";
						txtPos2.text = "3rd";						
						imgBg3.GetComponent<Image>().sprite = imgPlayer;
					}
					else
					{
						imgBg3.GetComponent<Image>().sprite = imgOther;
					}
				}
				if (i == 3)
				{
					txtNo2.text = "2 " + employees[i].ToString();
					if (employees[i].ToString() == stringToEdit)
					{
						txtPos.text = "2/5";
						txtPos2.text = "2nd";						
						imgBg2.GetComponent<Image>().sprite = imgPlayer;
					}
					else
					{
						imgBg2.GetComponent<Image>().sprite = imgOther;
					}
				}
				if (i == 4)
				{
					txtNo1.text = "1 " + employees[i].ToString();
					if (employees[i].ToString() == stringToEdit)
					{
						txtPos.text = "1/5";
						txtPos2.text = "1st";						
						imgBg1.GetComponent<Image>().sprite = imgPlayer;
					}
					else
					{
						imgBg1.GetComponent<Image>().sprite = imgOther;
					}
				}
				i++;
			}        
		}
		else if (GlobalData.iCarNo == 4)
		{
			// Player drives the fourth car, so its name replaces Tiger.
			Employee[] employees = {
				new Employee("Dragon", GlobalData.iDragonNo),
				new Employee("Eagle", GlobalData.iEagleNo),
				new Employee("Jaguar", GlobalData.iJaguarNo),
				new Employee(stringToEdit, GlobalData.iTigerNo),
				new Employee("PetiteXS", GlobalData.iPetiteXS)};
			CompareOp employeeCompareOp = new CompareOp(Employee.RhsIsGreater);
			BubbleSorter.Sort(employees, employeeCompareOp);
			int i=0;
			while (i < employees.Length)
			{
				if (i == 0)
				{                
					txtNo5.text = "5 " + employees[i].ToString();
					if (employees[i].ToString() == stringToEdit)
					{
						txtPos.text = "5/5";
						txtPos2.text = "5th";						
						imgBg5.GetComponent<Image>().sprite = imgPlayer;
					}
					else
					{
						imgBg5.GetComponent<Image>().sprite = imgOther;
					}
				}
				if (i == 1)
				{
					txtNo4.text = "4 " + employees[i].ToString();
					if (employees[i].ToString() == stringToEdit)
					{
						txtPos.text = "4/5";
						txtPos2.text = "4th";						
						imgBg4.GetComponent<Image>().sprite = imgPlayer;
					}
					else
					{
						imgBg4.GetComponent<Image>().sprite = imgOther;
					}
				}
				if (i == 2)
				{
					txtNo3.text = "3 " + employees[i].ToString();
					if (employees[i].ToString() == stringToEdit)
					{
						txtPos.text = "3/5";
						txtPos2.text = "3rd";						
						imgBg3.GetComponent<Image>().sprite = imgPlayer;
					}
					else
					{
						imgBg3.GetComponent<Image>().sprite = imgOther;
					}
				}
				if (i == 3)
				{
					txtNo2.text = "2 " + employees[i].ToString();
					if (employees[i].ToString() == stringToEdit)
					{
						txtPos.text = "2/5";
						txtPos2.text = "2nd";						
						imgBg2.GetComponent<Image>().sprite = imgPlayer;
					}
					else
					{
						imgBg2.GetComponent<Image>().sprite = imgOther;
					}
				}
				if (i == 4)
				{
					txtNo1.text = "1 " + employees[i].ToString();
					if (employees[i].ToString() == stringToEdit)
					{
						txtPos.text = "1/5";
						txtPos2.text = "1st";						
						imgBg1.GetComponent<Image>().sprite = imgPlayer;
					}
					else
					{
						imgBg1.GetComponent<Image>().sprite = imgOther;
					}
				}
				i++;
			}      
		}
		else if (GlobalData.iCarNo == 5)
		{        
			// Player drives the fifth car, so its name replaces PetiteXS.
			Employee[] employees = {
				new Employee("Dragon", GlobalData.iDragonNo),
				new Employee("Eagle", GlobalData.iEagleNo),
				new Employee("Jaguar", GlobalData.iJaguarNo),
				new Employee("Tiger", GlobalData.iTigerNo),
				new Employee(stringToEdit, GlobalData.iPetiteXS)};
			CompareOp employeeCompareOp = new CompareOp(Employee.RhsIsGreater);
			BubbleSorter.Sort(employees, employeeCompareOp);
			int i=0;
			while (i < employees.Length)
			{
				if (i == 0)
				{                
					txtNo5.text = "5 " + employees[i].ToString();
					if (employees[i].ToString() == stringToEdit)
					{
						txtPos.text = "5/5";
						txtPos2.text = "5th";
						imgBg5.GetComponent<Image>().sprite = imgPlayer;
					}
					else
					{
						imgBg5.GetComponent<Image>().sprite = imgOther;
					}
				}
				if (i == 1)
				{
					txtNo4.text = "4 " + employees[i].ToString();
					if (employees[i].ToString() == stringToEdit)
					{
						txtPos.text = "4/5";
						txtPos2.text = "4th";						
						imgBg4.GetComponent<Image>().sprite = imgPlayer;
					}
					else
					{
						imgBg4.GetComponent<Image>().sprite = imgOther;
					}
				}
				if (i == 2)
				{
					txtNo3.text = "3 " + employees[i].ToString();
					if (employees[i].ToString() == stringToEdit)
					{
						txtPos.text = "3/5";
						txtPos2.text = "3rd";						
						imgBg3.GetComponent<Image>().sprite = imgPlayer;
					}
					else
					{
						imgBg3.GetComponent<Image>().sprite = imgOther;
					}
				}
				if (i == 3)
				{
					txtNo2.text = "2 " + employees[i].ToString();
					if (employees[i].ToString() == stringToEdit)
					{
						txtPos.text = "2/5";
						txtPos2.text = "2nd";						
						imgBg2.GetComponent<Image>().sprite = imgPlayer;
					}
					else
					{
						imgBg2.GetComponent<Image>().sprite = imgOther;
					}
				}
				if (i == 4)
				{
					txtNo1.text = "1 " + employees[i].ToString();
					if (employees[i].ToString() == stringToEdit)
					{
						txtPos.text = "1/5";
						txtPos2.text = "1st";						
						imgBg1.GetComponent<Image>().sprite = imgPlayer;
					}
					else
					{
						imgBg1.GetComponent<Image>().sprite = imgOther;
					}
				}
				i++;
			}        
		}
		// WaitForSeconds runs on scaled time, so the leaderboard stops refreshing while
		// Time.timeScale is 0.
		yield return new WaitForSeconds(1.0f);
		// Starts a fresh coroutine instead of looping; this one then ends, so only one refresh
		// chain is active at a time.
		StartCoroutine(SortingCar());	      
	}
	/// <summary>
	/// Time.timeScale persists across scene loads, so it is restored to 1 before the current scene
	/// reloads. Start then resets the counters.
	/// </summary>
	public void OnRetry()
	{
		Time.timeScale = 1;
		Application.LoadLevel(Application.loadedLevel);
	}
}

/// <summary>
/// Pairs a display name with one car's count. Only the count affects ranking.
/// </summary>
class Employee
{
	string name;
	/// <summary>
	/// Ranking value; a larger count places the car higher on the board.
	/// </summary>
	decimal count;

	public Employee(string name, decimal count)
	{
		this.name = name;
		this.count = count;
	}

	public override string ToString()
	{
		return name;
	}
	/// <summary>
	/// Delegate target for BubbleSorter that returns true when rhs has the strictly larger count,
	/// so equal counts never trigger a swap. Both arguments must be Employee, or the casts throw
	/// InvalidCastException.
	/// </summary>
	public static bool RhsIsGreater(object lhs, object rhs)
	{
		Employee left = (Employee) lhs;
		Employee right = (Employee) rhs;

		return right.count > left.count;
	}
}

/// <summary>
/// Comparison used by BubbleSorter. It takes object so one sorter can serve any element type.
/// </summary>
delegate bool CompareOp(object lhs, object rhs);

class BubbleSorter
{
	/// <summary>
	/// Sorts in place, in ascending order under gtMethod. For each position i, it swaps in any
	/// later element that gtMethod reports smaller, leaving the minimum of the rest at i. This
	/// makes n(n−1)/2 comparisons, which is 10 for the five cars; an empty or one-element array is
	/// left as is.
	/// </summary>
	public static void Sort(object[] sortArray, CompareOp gtMethod)
	{
		for (int i=0; i < sortArray.Length; i++)
		{
			for (int j=i+1; j < sortArray.Length; j++)
			{
				// With RhsIsGreater this is true when sortArray[i] has the larger count, which
				// moves smaller counts forward.
				if (gtMethod(sortArray[j], sortArray[i]))
				{
					object temp = sortArray[i];
					sortArray[i] = sortArray[j];
					sortArray[j] = temp;
				}
			}
		}
	}
}
