/*
 * Switches a character between free movement and a seated or lying pose. SitDown and Sleep turn
 * off the capsule collider, the character controller and any JoystickEvent, then start an Animator
 * state and set a bool. GetUp and WakeUp turn those components back on and clear a bool. GetUp
 * clears only "sitting" and WakeUp only "Sleeping", so each undoes just its own counterpart.
 */
using UnityEngine;

namespace Virtual{
public class HumanActions{

// Constructor
public HumanActions()
{

}

/// <summary>
/// anim picks the starting state: 0 plays "Enter", 1 "Sitting2", 2 "Sitting3". Any other value logs
/// an error after the components are already disabled.
/// </summary>
public void SitDown(GameObject Person, int anim)
{
Person.GetComponent<CapsuleCollider>().enabled=false;
Person.GetComponent<CharacterController>().enabled=false;

// JoystickEvent is optional, and the null check lets characters without it use these methods too.
if(Person.GetComponent<JoystickEvent>()!=null)
{
	Person.GetComponent<JoystickEvent>().enabled=false;
}

// Root motion stays off in all four methods, so the animations never move the transform.
Person.GetComponent <Animator>().applyRootMotion = false;

if(anim==0)
{
Person.GetComponent <Animator>().Play("Enter");
Person.GetComponent <Animator>().SetBool("sitting", true);
}
else if(anim==1)
{
Person.GetComponent <Animator>().Play("Sitting2");
Person.GetComponent <Animator>().SetBool("sitting", true);
}
else if(anim==2)
{
Person.GetComponent <Animator>().Play("Sitting3");
Person.GetComponent <Animator>().SetBool("sitting", true);
}
else
{
Debug.LogError("Animation Ranage for Sitting is [0-2]");
}
}

public void GetUp(GameObject Person)
{
Person.GetComponent<CapsuleCollider>().enabled=true;
Person.GetComponent<CharacterController>().enabled=true;

if(Person.GetComponent<JoystickEvent>()!=null)
{
	Person.GetComponent<JoystickEvent>().enabled=true;
}

Person.GetComponent <Animator>().applyRootMotion = false;
Person.GetComponent <Animator>().SetBool("sitting", false);
}

/// <summary>
/// anim 0 plays "GoingAsleep" and 1 "BenchLieDown". Other values log an error with the character
/// already frozen.
/// </summary>
public void Sleep(GameObject Person, int anim)
{
Person.GetComponent<CapsuleCollider>().enabled=false;
Person.GetComponent<CharacterController>().enabled=false;

if(Person.GetComponent<JoystickEvent>()!=null)
{
	Person.GetComponent<JoystickEvent>().enabled=false;
}

Person.GetComponent <Animator>().applyRootMotion = false;

if(anim==0)
{
Person.GetComponent <Animator>().Play("GoingAsleep");
Person.GetComponent <Animator>().SetBool("Sleeping", true);
}
else if(anim==1)
{
Person.GetComponent <Animator>().Play("BenchLieDown");
Person.GetComponent <Animator>().SetBool("Sleeping", true);
}
else
{
Debug.LogError("Animation Ranage for Sleeping is [0-1]");
}
}

/// <summary>
/// Turns back on the components Sleep turned off, and leaves the "sitting" bool as it is.
/// </summary>
public void WakeUp(GameObject Person)
{
Person.GetComponent<CapsuleCollider>().enabled=true;
Person.GetComponent<CharacterController>().enabled=true;

if(Person.GetComponent<JoystickEvent>()!=null)
{
	Person.GetComponent<JoystickEvent>().enabled=true;
}

Person.GetComponent <Animator>().applyRootMotion = false;
Person.GetComponent <Animator>().SetBool("Sleeping", false);
}


}
}
