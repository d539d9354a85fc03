/*
 * Names three native sizes, Small, Medium and Large, with values 0 to 2.
 */
using UnityEngine;

public enum NativeSize
{
	Small,
	Medium,
	Large
}
