/*
 * Keeps a shared static count that Calculate adjusts, clamped at zero.
 */
using UnityEngine;

public static class Enemy  {

public static int count = 0;
public static void Calculate(int number){
		count += number;
		if (count < 0) { //never less than 0
		 count = 0;
		}
}

public static void Reset(){
		count = 0;
}

}
