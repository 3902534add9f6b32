/*
 * An asset naming one character class, as the class buttons are set with.
 */
using UnityEngine;

public class CharacterClass : ScriptableObject
{
    public Character.ClassType Class;
}
