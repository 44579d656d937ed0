using UnityEngine;

/// <summary>
/// Each property looks up the TextMesh on every access. Without one, access throws
/// NullReferenceException.
/// </summary>
public class MLabel : MUIComponent {
    	
		public string text {
	  		get { 
				TextMesh textMesh = GetComponent<TextMesh>();
				return textMesh.text;
			}
  	  		set { 
				TextMesh textMesh = GetComponent<TextMesh>();
				textMesh.text = value; 
			}
		}
	
		public float textSize {
  		get { 
			TextMesh textMesh = GetComponent<TextMesh>();
			return textMesh.characterSize;
		}
		
  	  set { 
			TextMesh textMesh = GetComponent<TextMesh>();
			textMesh.characterSize = value;
		}
		
	}
		
	public Color textColor {
  		get { 
			TextMesh textMesh = GetComponent<TextMesh>();
			return textMesh.color;
		}
		
  	  set { 
			TextMesh textMesh = GetComponent<TextMesh>();
			textMesh.color = value; 
		}	
	}
}
