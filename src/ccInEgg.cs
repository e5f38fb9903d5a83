/*
 * Static helpers: log forwards a value to Debug.Log, and randomSort returns a new array built by
 * moving a random remaining element into a list until none are left.
 */
using UnityEngine;
using System.Linq;
using System.Collections.Generic;
public class ccInEgg {

	//基础方法
	public static void log<T>(T obj)
	{
		Debug.Log(obj);
	}

	public static T[] randomSort<T>(T[] arr)
	{
		if(arr.Length<0)return arr;
		List<T> list=(arr).ToList();
		List<T> newlist=new List<T>();
		while(list.Count>0)
		{
			int index=Random.Range(0,list.Count);
			T a=list[index];
			newlist.Add(a);
			list.RemoveAt(index);
		}
		return newlist.ToArray();
	}
}
