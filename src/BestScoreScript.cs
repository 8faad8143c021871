/*
 * Tracks the distance covered in the current run and places a marker where the best distance will
 * be reached along the track. Distance is measured along the current heading from the last corner
 * point, plus the distance banked at earlier corners; SetDistancePoints updates both when a
 * direction block triggers. OnGameReset clears the state, OnStart places the first marker after
 * the tutorial, and each new block either takes the marker or pushes it back. At game over the run
 * becomes the best distance when it is at least equal to it.
 */
using UnityEngine;

public class BestScoreScript : MonoBehaviour
{
    [SerializeField]
    private MeshRenderer[] _renderers;

    /// <summary>
    /// Gates Update: it turns off at game over and on once a magneto is set or the tutorial
    /// finishes.
    /// </summary>
    private bool _isEnabled;

    private Vector3 _currentPoint;

    private MagnetoScript _magneto;

    private BlockDirection _direction;

    /// <summary>
    /// Distance covered before the current corner point, which Update adds to the straight progress
    /// since that corner.
    /// </summary>
    private float _additiveValue;

    /// <summary>
    /// Set by a reset so that OnStart places the marker only once per run.
    /// </summary>
    private bool _isReseted;

    //number of corners passed while playing
    private int _cornerCounter;

    [SerializeField]
    private float _minDistance = 5f;

	void Start ()
    {
        MagnetoScript.OnPreStart += OnGameReset;
        MagnetoScript.OnGameOver += OnGameOver;
        MagnetoScript.OnGameStart += SetMagneto;
        DirectionBlockScript.OnBlockRespawned += TryPutBestScoreMarker;
        DirectionBlockScript.OnDirectionBlockTriggered += SetDistancePoints;
        TutorialScript.OnTutorialFinished += OnStart;
        for (int i = 0; i < _renderers.Length; i++)
            _renderers[i].enabled = false;
    }

    void OnDestroy()
    {
        MagnetoScript.OnPreStart -= OnGameReset;
        MagnetoScript.OnGameOver -= OnGameOver;
        MagnetoScript.OnGameStart -= SetMagneto;
        DirectionBlockScript.OnBlockRespawned -= TryPutBestScoreMarker;
        DirectionBlockScript.OnDirectionBlockTriggered -= SetDistancePoints;
        TutorialScript.OnTutorialFinished -= OnStart;
    }
    
    private void OnGameOver(MagnetoScript magneto)
    {
        _isEnabled = false;

        if (GameStateSingleton.Instance.BestDistance <= GameStateSingleton.Instance.CurrentDistance)
        {
            GameStateSingleton.Instance.BestDistance = GameStateSingleton.Instance.CurrentDistance;
        }
    }

    private void OnGameReset(MagnetoScript magneto)
    {
        _isReseted = true;
        for (int i = 0; i < _renderers.Length; i++)
            _renderers[i].enabled = false;
        // A 180-degree turn on Y matches the rotation used for an UP block in
        // TryPutBestScoreMarker.
        transform.rotation = Quaternion.Euler(new Vector3(0, 180, 0));
        _magneto = null;

        _direction = BlockDirection.UP;
        GameStateSingleton.Instance.CurrentDistance = 0f;
        _additiveValue = 0f;
        _cornerCounter = 0;
    }

    private void OnStart()
    {
        if (_isReseted)
        {
            _isReseted = false;
            // The run starts at the magneto's position heading UP, so the marker goes BestDistance
            // ahead of it.
            _currentPoint = _magneto.View.position;
            SetBestScoreLine(_direction, _currentPoint, GameStateSingleton.Instance.BestDistance);
            _isEnabled = true;
        }
    }

    private void SetMagneto(MagnetoScript magneto)
    {
        _magneto = magneto;
        _isEnabled = true;
    }

    private void SetDistancePoints(DirectionBlockScript block)
    {
		_currentPoint = block.transform.position;
        // Banks the distance so far, and Update then measures from this corner; for example, 40
        // banked plus 12 past the corner gives 52.
        _additiveValue = GameStateSingleton.Instance.CurrentDistance;
        _direction = block.Direction;
        _cornerCounter++;
        // Each achievement is reported on one exact count: the 1st, 5th and 10th corner.
        if (_cornerCounter == 1)
        {
            GCControler.GCReportAchivement(GCControler.Achivements.RookieDistance, 100);
        }
        else if (_cornerCounter == 5)
        {
            GCControler.GCReportAchivement(GCControler.Achivements.AdvanceDistance, 100);
        }
        else if (_cornerCounter == 10)
        {
            GCControler.GCReportAchivement(GCControler.Achivements.ExpertDistance, 100);
        }
    }

    private void TryPutBestScoreMarker(DirectionBlockScript block)
    {
        // Distance from the last corner to the new block along the current heading (z for UP, x
        // otherwise); adding the banked distance gives the block's distance from the start.
        float pointDistance = _direction == BlockDirection.UP ? Mathf.Abs(_currentPoint.z - block.transform.position.z) : Mathf.Abs(_currentPoint.x - block.transform.position.x);

        pointDistance += _additiveValue;
        // If the best distance lies beyond this block, the marker moves onto the block's path,
        // turns to its direction and sits at the remaining distance. For example, best 100 with
        // the block at 70 puts the marker 30 past the block.
        if (pointDistance < GameStateSingleton.Instance.BestDistance)
        {
            if (block.Direction == BlockDirection.UP)
            {
                transform.rotation = Quaternion.Euler(new Vector3(0, 180, 0));
            }
            else if (block.Direction == BlockDirection.LEFT)
            {
                transform.rotation = Quaternion.Euler(new Vector3(0, 90, 0));
            }
            else
            {
                transform.rotation = Quaternion.Euler(new Vector3(0, -90, 0));
            }

            SetBestScoreLine(block.Direction, block.transform.position, GameStateSingleton.Instance.BestDistance - pointDistance);
        }

        else //if the new block is close then 10m then move marker
        {
            // Otherwise, a block spawned within 10 units of the marker pushes the marker 10 units
            // back against the current heading, toward where the player came from.
            if (Vector3.Distance(block.transform.position, transform.position) < 10f)
            {
                Vector3 newPoint = transform.position;
                if (_direction == BlockDirection.UP)
                {
                    newPoint.z -= 10f;
                }
                else if (_direction == BlockDirection.LEFT)
                {
                    newPoint.x += 10f;
                }
                else
                {
                    newPoint.x -= 10f;
                }

                transform.position = newPoint;
            }
        }
    }

    void Update ()
    {
        if (!_isEnabled)
        {
            return;
        }
           // Progress grows with z for UP, with falling x for LEFT and with rising x otherwise,
           // each added to the banked distance.
           if (_direction == BlockDirection.UP)
           {
                GameStateSingleton.Instance.CurrentDistance = _additiveValue + _magneto.View.transform.position.z - _currentPoint.z;
           }
           else if (_direction == BlockDirection.LEFT)
           {
                GameStateSingleton.Instance.CurrentDistance = _additiveValue + _currentPoint.x - _magneto.View.transform.position.x;
           }
           else
           {
                GameStateSingleton.Instance.CurrentDistance = _additiveValue + _magneto.View.transform.position.x - _currentPoint.x;
           }
    }

    public void SetBestScoreLine(BlockDirection direction, Vector3 pointToStart, float distance)
    { 
        // No marker is shown until the best distance exceeds _minDistance, so short best runs
        // leave it hidden.
        if (GameStateSingleton.Instance.BestDistance > _minDistance)
        {
            Vector3 newPoint = Vector3.zero;
            if (direction == BlockDirection.UP)
            {
                newPoint = new Vector3(pointToStart.x, transform.position.y, pointToStart.z + distance);
                // A marker less than 10 units from its start point is pushed 10 further along the
                // direction; for example, a remaining distance of 4 puts it 14 ahead.
                if (Vector3.Distance(newPoint, pointToStart) < 10f)
                {
                    newPoint.z += 10f;
                }
            }
            else if (direction == BlockDirection.LEFT)
            {
                newPoint = new Vector3(pointToStart.x - distance, transform.position.y, pointToStart.z);
                if (Vector3.Distance(newPoint, pointToStart) < 10f)
                {
                    newPoint.x -= 10f;
                }
            }
            else
            {
                newPoint = new Vector3(pointToStart.x + distance, transform.position.y, pointToStart.z);
                if (Vector3.Distance(newPoint, pointToStart) < 10f)
                {
                    newPoint.x += 10f;
                }
            }
            transform.position = newPoint;

            // Renderers are turned on only here; Start and OnGameReset turn them off.
            for (int i = 0; i < _renderers.Length; i++)
                _renderers[i].enabled = true;
            
        }
    }
}
