/*
 * Serializable holder for an integer array, stored as one field.
 */
using UnityEngine;

[System.Serializable]
public class ArrayIndexes
{
	public int[] indexes;
}
