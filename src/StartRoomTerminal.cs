/*
 * Runs the opening terminal as a chain of typed stages, each driven by its own flag. Action opens
 * it and asks for today's date, which must match the local clock as MMDDYYYY. Eight seconds after
 * a correct date, the literal NAME must be typed, and eight seconds after that the player's own
 * name is read. Submitting the name frees the player's controllers and starts the floor moving,
 * and playerName stays readable for the congratulations text.
 */
using System.Collections;
using UnityEngine;

public class StartRoomTerminal : MonoBehaviour
{
	public GameObject screenOff;
	public GameObject screenOn;
	public bool isComplete;
	
	public string actualDay;
	public string actualMonth;
	public string actualYear;
	public string actualDate;

	public TextMesh screenOnText;
	public string dateEntered;
	public bool enteringDate;

	public string playerName;
	public bool enteringName;
	public bool enteringPlayerName;

	public CharacterController charController;
	public UnityStandardAssets.Characters.FirstPerson.FirstPersonController fpsController;

	public MoveFloor moveFloor;
	
	bool terminalActivated;

	public AudioSource afterYourName, afterDate, incorrectName, correctName;
	
	void Start()
	{
		//Disable FPSController
		fpsController.enabled = false;

		// Month and day are padded to two digits, so month 3 and day 7 give "0307", followed by
		// the four-digit year.
		if(System.DateTime.Now.Month<10)
        {
			actualMonth = "0" + System.DateTime.Now.Month.ToString();
		}
		else if(System.DateTime.Now.Month >= 10)
        {
			actualMonth = System.DateTime.Now.Month.ToString();
        }

		if(System.DateTime.Now.Day < 10)
        {
			actualDay = "0" + System.DateTime.Now.Day.ToString();
        }
		else if(System.DateTime.Now.Day >= 10)
        {
			actualDay = System.DateTime.Now.Day.ToString();
		}
		actualYear = System.DateTime.Now.Year.ToString();
		actualDate = actualMonth + actualDay + actualYear;
	}
	
	void Update()
	{
		if(enteringDate)
		{
			// The prompt shows the buffer as it was before this frame's typing is appended.
			screenOnText.text = "  WHAT DAY IS IT?\n  (MMDDYYYY)\n" + dateEntered;
			dateEntered += Input.inputString.Replace("\b", "");
			
			// Backspace's '\b' is dropped, and each press removes one character.
			if(Input.GetKeyDown(KeyCode.Backspace) && dateEntered.Length > 0)
			{
				dateEntered = dateEntered.Remove(dateEntered.Length-1);
			}
			
			// The last character is dropped before comparing, which removes any character typed by
			// the submitting key.
			if(Input.GetButton("Submit") && dateEntered.Length > 0)
			{
				dateEntered = dateEntered.Remove(dateEntered.Length-1);
				enteringDate = false;
				CheckDate();
			}
		}

		if(enteringName)
		{

			screenOnText.text = " ENTER NAME THEN\n PRESS ENTER\n" + playerName;
			
			playerName += Input.inputString.Replace("\b", "");
			
			if(Input.GetKeyDown(KeyCode.Backspace) && playerName.Length > 0)
			{
				playerName = playerName.Remove(playerName.Length-1);
			}
			
			// Clearing both flags here stops the date and name stages from reading input while
			// CheckName decides what comes next.
			if(Input.GetButton("Submit") && playerName.Length > 0)
			{
				playerName = playerName.Remove(playerName.Length-1);
				enteringName = false;
                enteringDate = false;
                CheckName();
			}
		}

		if(enteringPlayerName)
		{
			screenOnText.text = "     WHAT IS\n       YOUR NAME?\n" + playerName;
			playerName += Input.inputString.Replace("\b", "");
			
			if(Input.GetKeyDown(KeyCode.Backspace) && playerName.Length > 0)
			{
				playerName = playerName.Remove(playerName.Length-1);
			}
			
			// In this stage the submitting key's character is trimmed inside CompleteTerminal
			// instead of here.
			if(Input.GetButton("Submit") && playerName.Length>0)
			{
				CompleteTerminal();
			}
		}
		
		if(Input.GetButton("Action") && !terminalActivated)
		{
			EnableTerminal();
		}
	}

	void CompleteTerminal()
    {
		afterYourName.Play();
		enteringPlayerName = false;
		enteringDate = false;
		enteringName = false;
		playerName = playerName.Remove(playerName.Length-1);
		moveFloor.enabled = true;
		afterYourName.Play();
		screenOnText.text = "\n    TRANSMISSION\n     COMPLETE";
        fpsController.enabled = true;
        charController.enabled = true;
    }

	void CheckName()
	{
		// The check is case-sensitive. The buffer is emptied in both branches so the next attempt
		// or stage starts blank, and while the eight-second wait runs no stage flag is set, so
		// typing is ignored.
		if(playerName == "NAME")
		{
            print("NAME Entered");
			correctName.Play();
			playerName = string.Empty;
			StartCoroutine(EnterPlayerName());
		}
        else if(playerName != "NAME")
        {
			print("NAME NOT Entered");
			incorrectName.Play();
			playerName = string.Empty;
			enteringName = true;
		}
	}

    void CheckDate()
    {
			if(dateEntered == actualDate)
			{
				afterDate.Play();
				enteringDate = false;
				StartCoroutine(EnterName());
			}
			else if(dateEntered != actualDate)
			{
                // Emptying the buffer also keeps a held Submit from firing again, because Submit
                // needs a non-empty buffer.
                enteringDate = true;
                dateEntered = string.Empty;
			}
    }

	IEnumerator EnterPlayerName()
    {
        yield return new WaitForSeconds(8f);
        print("now enter real player name");
        enteringPlayerName = true;
    }

	IEnumerator EnterName()
    {
		print("EnterName() called");
		yield return new WaitForSeconds(8f);
		enteringName = true;
	}
	
	void EnableTerminal()
	{
		// Only the character controller is turned off here, because the first-person controller
		// has been off since Start.
		charController.enabled = false;
        screenOff.SetActive(false);
        screenOn.SetActive(true);
		enteringDate = true;
		terminalActivated = true;
	}
}
