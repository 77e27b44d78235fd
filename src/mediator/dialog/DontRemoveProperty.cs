/*
 * Declares a mediator that adds no members to AvalonAppMediator.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;

namespace com.avalon.mediator.dialog
{
    public class DontRemoveProperty : AvalonAppMediator
    {
        
    }
}
