/*
 * Plays a frame animation on the SpriteRenderer, either a contiguous range of frames or a list of
 * 1-based frame numbers. Start picks the mode from the inspector fields. Each play overload stops
 * and resets the state and then starts, and Update works out the frame index from elapsed time
 * times fps. A once animation ends through completeOnce, which clears the stored callback and then
 * invokes it. The renderer is written only in showCurrentFrame.
 */
using System;
using UnityEngine;

public class MAnimatedSprite : MSprite {
		
	public float fps = 12f;
	public int firstFrame = -1;
	public int lastFrame = -1;
	public Sprite[] frames;
	public int[] framesSequence;
	public bool once;
	public delegate void Func(MAnimatedSprite target);

	private SpriteRenderer sr;
	public bool playing;
	public bool paused;
	private Func _complete;
	private int _current, _startFrame, _endFrame, _framesTotal;
	private Sprite _currentFrame;
	private float time;
	private int[] sequence = null;

	void Start () {
		sr = GetComponent<SpriteRenderer>();
		_current = 0;
		if (framesSequence.Length > 0) {
			play(framesSequence, once );
		} else if (firstFrame != -1 && lastFrame != -1) {
			play(firstFrame,lastFrame,once);
		} else {
			showCurrentFrame();		
		}
	}
	
	void Update () {
		if (paused || !playing) return;
		time += Time.deltaTime;
		if(sequence != null) {
			// For example, fps 12 and time 0.5 give 6, and with four entries that wraps to entry
			// 2.
			int f = (int)(time*fps);
			f %= sequence.Length;
			if(_current != (sequence[f]-1) ) {	
				// Ends when a once sequence moves past its last entry, or when an entry is outside
				// 1..frames.Length.
				if( ((int)(time*fps) >= sequence.Length && once) ||  (sequence[f] < 1 || sequence[f] > frames.Length ) ){
					sequence = null;
					completeOnce();
					return;
				}
				else _current = sequence[f]-1;
			}
		} else {		
			int f = (int)(time*fps);
			// For example, frames 3..6 (indices 2..5) span 4, so time 0.5 at fps 12 gives 6 % 4 =
			// 2 and index 4.
			f %= _endFrame-_startFrame+1;
			if(_current != (_startFrame + f)) {
				// The end is detected only when the frame would change while the last frame is
				// showing, so the last frame stays up for its full duration.
				if(_current == _endFrame && once) {
					completeOnce();
					return;
				}
				_current = _startFrame + f;
			}		
		}	
		showCurrentFrame();
	}
	
	public int currentFrame{ get{ return _current+1; }}
	public int framesTotal { get {return frames.Length; } }
	
	public void play(int startFrame=1, int endFrame=-1, bool once = false, Func complete = null) {
		stop();
		_startFrame = startFrame-1;
		// Converts from 1-based to 0-based; an endFrame of zero or less means the last frame.
		_endFrame = endFrame > 0 ? endFrame-1 : frames.Length-1;
		this.once = once;
		if (once) {
			_complete = complete;
		}
		_current = _startFrame;
		time = 0;
		showCurrentFrame();
		playing = true;
	}
	
	public void play(int[] frames, bool once = false, Func complete = null) {
		stop();
		sequence = frames;
		// An invalid first entry returns with playback stopped.
		if(sequence == null || sequence.Length == 0 || sequence[0] < 1 || sequence[0] > this.frames.Length) { return; }
		_current = sequence[0]-1;
		// Hands off to the range overload, which resets time, once and the callback; its range
		// fields go unused while sequence is set.
		play(_current+1,-1, once, complete );
	}
	
	public void stop(bool complete=false) {		
		playing = false;
		if (complete) {
			completeOnce();
		}		
	}
	
	public void reset() {
		gotoAndStop( 1 );
	}
	
	public void gotoAndStop(int frame) {
		// Clamps to the valid range: with 10 frames, 0 gives index 0 and 99 gives index 9.
		_current = Mathf.Max(Mathf.Min(frames.Length - 1, frame - 1), 0);
		showCurrentFrame();
	}
	
	private void completeOnce() {
	    playing = false;
        if (_complete != null) {
            // The field is cleared before the call so that a callback which starts a new once play
            // keeps its own callback.
            Func tmp = _complete;
			_complete = null;
            tmp(this); // call it back
        }
    }
	
	private void showCurrentFrame() {
		if(frames == null || frames.Length == 0) return;
		// A reference check skips redundant renderer writes; a null entry leaves the previous
		// sprite showing.
		if(_currentFrame == frames[_current]) return;
		_currentFrame = frames[_current];		
		if(_currentFrame  != null) {
			sr.sprite = _currentFrame;				
		}						
	}
	
	public void dispose() {
		frames = null;
		sequence = null;
		Destroy(gameObject);
	}
	
	public void pause(){
		paused = true;
	}
	
	public void resume() {
		paused = false;
	}
}
