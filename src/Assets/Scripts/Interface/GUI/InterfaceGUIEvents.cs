/*
 * Declares the shared callback signatures: parameterless, with a float, with an MGUIButton, with a
 * button and a float, or with a Job.
 */
using UnityEngine;

/// <summary>
/// События
/// </summary>

#region Event handlers

public delegate void EventHandler();
public delegate void EventHandlerFloat(float f);
public delegate void EventHandlerMGUIButton(MGUIButton mgb);
public delegate void EventHandlerMGUIButtonFloat(MGUIButton mgb, float f);
public delegate void EventHandlerJob(Job j);


#endregion
