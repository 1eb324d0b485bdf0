/*
 * Turns presses on this object's collider into per-frame pointer deltas. OnMouseDown marks a new
 * touch. The next Update records the start screen and world positions with a zero delta, and later
 * Updates while the press is held store previous-minus-current deltas. Releasing zeroes
 * MouseDelta.
 */
using UnityEngine;

public class ArenaInteraction : MonoBehaviour 
{
	public Vector2 MouseDelta { get; set;}
	public Vector3 MouseWorldDelta { get; set; }

	Vector3 _prevMousePosition;
	Vector3 _prevMouseWorldPosition;

	public bool MouseDown
	{
		get
		{
			return _mouseDown;
		}
	}
	
	bool _mouseDown = false;
	
	new Camera camera;
	
	public void Awake()
	{
		camera = Camera.main;
	}
	
	protected void OnMouseDown()
	{
        _mouseDown = true;

        _touch = true;
        _firstTouch = true;
	}
	
	protected void OnMouseUp()
	{
		_mouseDown = false;
		_prevMousePosition = Input.mousePosition;
		MouseDelta = new Vector2(0, 0);
	}

    bool _firstTouch = false;
    /// <summary>
    /// Returns true once after a press and clears itself on read. The first Update after the press
    /// also clears it.
    /// </summary>
    public bool FirstTouch
    {
        get
        {
            if (_firstTouch == true)
            {
                _firstTouch = false;
                return true;
            }
            else
            {
                return false;
            }
        }
    }

    bool _touch;

	protected void Update()
	{
		if (MouseDown)
		{
            if (_touch == true)
            {
                MouseDelta = Vector2.zero;
                _prevMouseWorldPosition = Vector3.zero;

                _prevMousePosition = Input.mousePosition;
                // World positions come from Camera.main, which Awake captures.
                _prevMouseWorldPosition = camera.ScreenToWorldPoint(Input.mousePosition);
               
                _touch = false;
                _firstTouch = false;
            }
            else
            {
                MouseDelta = _prevMousePosition - Input.mousePosition;
                MouseWorldDelta = _prevMouseWorldPosition - camera.ScreenToWorldPoint(Input.mousePosition);
                _prevMousePosition = Input.mousePosition;
                _prevMouseWorldPosition = camera.ScreenToWorldPoint(Input.mousePosition);
            }
		}
	}

}
