/*
 * Names seven missions, Mission1 to Mission7, with values 0 through 6.
 */
using UnityEngine;

public enum Mission {
	Mission1,Mission2,Mission3,Mission4,Mission5,Mission6,Mission7
}
