/*
 * Shakes the candy transform for three seconds with a jitter that grows every frame.
 * ResetCandyPosition then stops the shake and snaps the candy back to its Start position. Start
 * also deactivates the object.
 */
using UnityEngine;
using System.Collections;

public class CandyRandomPosition : MonoBehaviour
{ 
    [SerializeField]
    private Transform _candy;

    float shake_intensity = 0f;
    float _shake_decay = 0.005f;

    private Vector3 _originPosition;
    private Vector3 _startShakePosition;

    private float _shakeTime;

    private IEnumerator _shake;

    void Start()
    {
        _originPosition = _startShakePosition = _candy.localPosition;
        gameObject.SetActive(false);
    }

    public void StartRandomizePosition()
    {
        _shake = Shake();
        // The three-second window is measured from this time. Intensity restarts at zero, so the
        // first frames barely move.
        _shakeTime = Time.time;
        shake_intensity = 0;
        StartCoroutine(_shake);
    }
    
    IEnumerator Shake()
    {
        while (_shakeTime + 3 > Time.time)
        {
            float Yval = Mathf.Lerp(_startShakePosition.y, _startShakePosition.y + Random.Range(-1f, 1f) * shake_intensity, Time.deltaTime * 100);
            float Xval = Mathf.Lerp(_startShakePosition.x, _startShakePosition.x + Random.Range(-1f, 1f) * shake_intensity, Time.deltaTime * 100);
            Vector3 newPos = new Vector3(Xval, Yval, _startShakePosition.z);
            _candy.localPosition = Vector3.Lerp(_candy.localPosition, newPos, Time.deltaTime * 3);
            // Intensity grows by 0.1 each frame (0.005 times 20), for example to 3 after 30
            // frames, so the random target widens as the shake runs. The candy eases toward that
            // target at deltaTime times 3.
            shake_intensity += _shake_decay * 20;
            yield return null;
        }
    }

    public void ResetCandyPosition()
    {
        // Stops the shake before restoring the origin, so the coroutine cannot move the candy
        // again afterwards.
        StopCoroutine(_shake);
        _candy.localPosition = _originPosition;
        _startShakePosition = _originPosition;
    }
}
