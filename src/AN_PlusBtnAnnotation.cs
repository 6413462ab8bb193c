/*
 * Lists three annotation modes, valued 0 to 2 by declaration order.
 */
using UnityEngine;

public enum AN_PlusBtnAnnotation {

		ANNOTATION_NONE,
		ANNOTATION_BUBBLE,
		ANNOTATION_INLINE

}
