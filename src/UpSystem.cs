/*
 * Raises the children Up1, Up2 and Up3 one at a time, in that order. A raise happens after five
 * seconds of Monitor.Countall reporting a positive count that differs from the last one used. The
 * timer resets whenever the count is zero or less.
 */
using UnityEngine;

public class UpSystem : MonoBehaviour {
    private GameObject up1;
    private GameObject up2;
    private GameObject up3;
    private Vector3 vecup1;
    private Vector3 vecup2;
    private Vector3 vecup3;
    private bool ismove;
    private int count;
    private int sum;
    private float timer;
    void Start() {
        timer = 0;
        count = 0;
        sum = 0;
        ismove = false;
            up1 = this.transform.Find("Up1").gameObject;
            vecup1 = up1.transform.position;
            up2 = this.transform.Find("Up2").gameObject;
            vecup2 = up2.transform.position;
            up3 = this.transform.Find("Up3").gameObject;
            vecup3 = up3.transform.position;
    }
    void Update() {
        Timer(Monitor.Instance.Countall());
    }
    void Timer(int num) {
        if (num > 0) {
            timer += Time.deltaTime;
        }
        else {
            timer = 0;
        } 
        // When the count equals the one already used, the timer is not reset, so this check
        // repeats every frame until the count changes.
        if (timer >= 5) {
            if (count == num-1) {
                return;
            }
            // Example: Countall returns 3 and sum was 0, so count becomes 2, sum becomes 1, and
            // Up1 rises to two units above its start; once sum exceeds 3, no platform moves.
            count = num-1;
            sum++;
            ismove = true;
            timer = 0;
            UpMove(sum, ismove);
            ismove = false;
        }
    }
    void UpMove(int i,bool ismove) {
        if (ismove==false) {
            return;
        }
        if (i == 1) {
            // Lerp clamps t to 1, so the platform jumps straight to the end point, measured from
            // its start position rather than its current one.
            up1.transform.position = Vector3.Lerp(vecup1, vecup1 + new Vector3(0, count, 0), 5);
        }
        if (i == 2) {
            up2.transform.position = Vector3.Lerp(vecup2, vecup2 + new Vector3(0,count,0), 5) ;
        }
        if (i == 3) {
            up3.transform.position = Vector3.Lerp(vecup3, vecup3 + new Vector3(0, count, 0), 5);
        }
    }
}
