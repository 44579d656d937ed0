/*
 * Loads a text asset from Resources and splits it into rows on newlines and cells on tabs. Each
 * backslash-n and backslash-t pair in a cell then becomes a real newline or tab. If the asset is
 * not found, data stays null.
 */
using UnityEngine;
using System.Collections.Generic;

public class CSVReader {
    private List<List<string>> _data;
	private string _text;
	
	public CSVReader(string assetName) {
		
		TextAsset ta = Resources.Load<TextAsset>(assetName);
		
		if(ta != null) {
			_text = ta.text;
			init();
		}
    }
	
	public List<List<string>> data{
		get {
			return _data;
		}
	}
	
	private void init() {
		
		string[] rows = _text.Split('\n');	
		
		_data = new List<List<string>>();
		
		for(int i=0; i<rows.Length; i++) {
			string[] cells = rows[i].Split('\t');		
			_data.Add(new List<string>());						
			for(int j=0; j<cells.Length; j++) {
				_data[i].Add(cells[j]);
				int index;
				while((index=_data[i][j].LastIndexOf("\n")) >= 0) {
					 _data[i][j] = _data[i][j].Substring(0, index);	
				}
				
				// Cuts each cell at its first carriage return, so a Windows line end such as b\r
				// leaves b.
				while((index=_data[i][j].LastIndexOf("\r")) >= 0) {
					
					_data[i][j] = _data[i][j].Substring(0, index);
				}
				
			
			}	
		}
		
		for(int i=0; i<_data.Count; i++) {
			for(int j=0; j<_data[i].Count; j++) {
				_data[i][j] = _data[i][j].Replace("\\n","\n");
				_data[i][j] = _data[i][j].Replace("\\t","\t");
			}
		}
	}
}
