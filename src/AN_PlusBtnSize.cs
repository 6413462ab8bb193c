/*
 * Four size options, valued 0 to 3 in declaration order.
 */
using UnityEngine;

public enum AN_PlusBtnSize {
	
	SIZE_SMALL,     
	SIZE_MEDIUM, 
	SIZE_TALL,
	SIZE_STANDARD

}
