using UnityEngine;

/// <summary>
/// Bar height steps by 0.1 every 0.05 s after the delay, so 0 to 1 takes about 0.5 s.
/// </summary>
public class Detector : MonoBehaviour {
    // Time delta before the action takes place
    private float Delay = 5f;
    private float _delayTimer;
    private bool _show;
    private float _timer = 0.05f;

    /// <summary>
    /// Restarts the delay; _timer is not reset, so the first step may come early.
    /// </summary>
    public void Show(float delay) {
        _show = true;
        Delay = delay;
        _delayTimer = 0;
    }

    public void Hide(float delay) {
        _show = false;
        Delay = delay;
        _delayTimer = 0;
    }

    private void Update() {
        // Strict comparison, so even Show(0) waits one frame.
        if (_delayTimer > Delay) {
            _timer -= Time.deltaTime;

            if (_timer <= 0) {
                // Adding keeps the overshoot, but a long frame still applies only one step.
                _timer += 0.05f;

                // Rolls the time unit forward, and updates the scale of the bar depending on show/hide
                if (_show && transform.localScale.y < 1f) {
                    transform.localScale = new Vector3(transform.localScale.x, transform.localScale.y + 0.1f, transform.localScale.z);
                }
                else if (!_show && transform.localScale.y > 0f) {
                    transform.localScale = new Vector3(transform.localScale.x, transform.localScale.y - 0.1f, transform.localScale.z);
                }
            }

            // ensures that the scale of the bar stays between 0 and 1
            if (transform.localScale.y > 1f) {
                // Float steps can pass 1 or 0, so they are snapped back; x and z also become 1.
                transform.localScale = new Vector3(1, 1, 1);
            }
            else if (transform.localScale.y < 0f) {
                transform.localScale = new Vector3(1, 0, 1);
            }
        }
        else {
            _delayTimer += Time.deltaTime;
        }
    }
}
