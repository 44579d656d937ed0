/*
 * Exposes the attached TextMesh's text, character size and colour as properties, looking the
 * component up on each access.
 */
using UnityEngine;

public class MLabel : MUIComponent {
    	
		public string text {
	  		get { 
				return GetComponent<TextMesh>().text;
			}
  	  		set { 
				GetComponent<TextMesh>().text = value; 
			}
		}
	
		public float textSize {
  		get { 
			return GetComponent<TextMesh>().characterSize;
		}
		
  	  set { 
			GetComponent<TextMesh>().characterSize = value;
		}
		
	}
		
	public Color textColor {
  		get { 
			return GetComponent<TextMesh>().color;
		}
		
  	  set { 
			GetComponent<TextMesh>().color = value; 
		}	
	}
}
