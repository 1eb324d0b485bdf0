/*
 * State with no members of its own; it keeps all base behaviour.
 */
using RenvaTra.ApplicationStates;
using UnityEngine;

public class ApplicationIntroState : ApplicationBaseState
{
  
}
