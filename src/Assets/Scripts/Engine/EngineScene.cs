/*
 * Runs a guided, tap-driven engine repair as one chain of timed steps: welding, drilling, swapping
 * a filter, pouring oil, adding water, connecting two wires and starting the engine. Each step
 * ends by starting the next, either through an iTween "oncomplete" callback named as a string and
 * sent to this GameObject, through a coroutine, or through a sprite animation's completion
 * delegate. Public methods such as StartDrill, RotateOilBottle, StartWater, ShowRedWire and
 * SetRedWire are entry points triggered from outside this class, so the order of the sequence
 * depends on those callers. A single Arrow object and three particle systems are shared and moved
 * or replayed across steps.
 */
using UnityEngine;
using System.Collections;

public class EngineScene : MonoBehaviour
{
    /// <summary>
    /// One pointer reused for every step: it is moved to the next target and given a
    /// DownArrowEffect, then hidden by placing it off-screen at x -7, -9 or -10.
    /// </summary>
    public GameObject Arrow;
    public GameObject Drill;
    public GameObject FilterBox;
    public GameObject FilterBad;
    public GameObject FilterNew;
    public GameObject OilBottle;
    public GameObject WaterBottle;
    public GameObject OilLayer;
    public GameObject BlueWire;
    public GameObject RedWire;
    /// <summary>
    /// Completion bursts; Par1, Par2 and Par3 are each replayed in several steps along with
    /// TaskSound.
    /// </summary>
    public GameObject Par1;
    public GameObject Par2;
    public GameObject Par3;
    public GameObject TaskSound;
    public GameObject EngineStart;
    public GameObject EngineStarted;

    void Start()
    {
        // Raises the particles' sorting order so they draw over sprites with a lower order.
        Par1.renderer.sortingOrder = 40;
        Par2.renderer.sortingOrder = 40;
        Par3.renderer.sortingOrder = 40;
        // These four GameManager flags are cleared on every Start, so values from an earlier visit
        // to this scene don't carry over.
        GameManager.Instance.b_IsWeldingDone = false;
        GameManager.Instance.b_IsDrillDone = false;
        GameManager.Instance.b_IsOilBottleDone = false;
        GameManager.Instance.b_IsWaterDone = false;
        // Loops the Hand hint from its current y to 0.64 every second until LightBtnUp deactivates
        // it.
        iTween.MoveTo(GameObject.Find("Hand"), iTween.Hash("y", .64f, "easeType", iTween.EaseType.linear, "looptype", iTween.LoopType.loop, "time", 1f));
        AdsHandler.Instance.ShowVideoAd();
    }

    /// <summary>
    /// Disables Btn's tk2dButton before tweening it to y 7, then hides the hint and dark overlay
    /// and brings the welder in with a pulsing scale effect and the arrow above it.
    /// </summary>
    void LightBtnUp()
    {
        GameObject.Find("Btn").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("Hand").SetActive(false);
        GameObject.Find("BgDark").SetActive(false);
        iTween.MoveTo(GameObject.Find("Btn"), iTween.Hash("y", 7f, "easeType", iTween.EaseType.linear, "looptype", iTween.LoopType.none, "time", 1f));
        iTween.MoveTo(GameObject.Find("Welding"), iTween.Hash("x", 3.4f, "islocal", true, "easeType", iTween.EaseType.linear, "looptype", iTween.LoopType.none, "time", 1f));
        
        Arrow.transform.position = new Vector2(-0.01263741f, 1.005125f);
        Arrow.AddComponent<DownArrowEffect>();
        GameObject.Find("Welding").AddComponent<ScaleBtnEffect>();
    }

    public void MoveWelderOut()
    {
        // MoveWelderOut is called externally. It stops and removes the arrow's bounce, and once
        // the welder has slid to x 5.61 iTween calls MoveDrillIn.
        TaskSound.audio.Play();
        Par1.particleSystem.Play();
        iTween.Stop(Arrow);
        Destroy(Arrow.GetComponent<DownArrowEffect>());
        GameObject.Find("Welding").GetComponent<tk2dSpriteAnimator>().StopAndResetFrame();
        iTween.MoveTo(GameObject.Find("Welding"), iTween.Hash("x", 5.61f, "easeType", iTween.EaseType.linear, "looptype", iTween.LoopType.none, "time", 1f, "oncomplete", "MoveDrillIn", "oncompletetarget", gameObject));
    }

    void MoveDrillIn()
    {
        // Slides the drill in and points the arrow at the drill spot; StartDrill is expected to be
        // triggered next.
        iTween.MoveTo(GameObject.Find("Drill"), iTween.Hash("x", 2.637395f, "easeType", iTween.EaseType.linear, "looptype", iTween.LoopType.none, "time", 1f));

        Arrow.transform.position = new Vector2(-1.494985f, 0.8872001f);
        Arrow.AddComponent<DownArrowEffect>();
    }

    public void StartDrill()
    {
        iTween.Stop(Arrow);
        // Setting x to -9 hides the arrow without deactivating it, so later steps can move it
        // back.
        Arrow.transform.position = new Vector2(-9f, 0f);
        // A 0.005 s ping-pong rotation to 2 degrees on z keeps flipping back and forth and makes
        // the drill vibrate until iTween.Stop(Drill).
        iTween.RotateTo(Drill, iTween.Hash("z", 2f, "time", 0.005f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
        GameObject.Find("DrillSound").audio.Play();
        StartCoroutine(DrillTimer());
    }

    /// <summary>
    /// Timeline: 2 s of vibration, a pause while the drill moves 1 s into its local position
    /// (-0.58, -1.2), then vibration resumes with the sound for 2 s before every tween on the drill
    /// stops and the drill leaves to x 10.61.
    /// </summary>
    IEnumerator DrillTimer()
    {
        yield return new WaitForSeconds(2f);
        // Pause freezes the vibration tween so it doesn't run during the positioning MoveTo added
        // right after it.
        iTween.Pause(Drill);
        iTween.MoveTo(Drill, iTween.Hash("position", new Vector3(-.58f, -1.2f), "islocal", true, "easeType", iTween.EaseType.linear, "looptype", iTween.LoopType.none, "time", 1f));
        yield return new WaitForSeconds(1f);
        iTween.Resume(Drill);
        GameObject.Find("DrillSound").audio.Play();

        yield return new WaitForSeconds(2f);
        iTween.Stop(Drill);

        TaskSound.audio.Play();
        Par2.particleSystem.Play();

        iTween.MoveTo(Drill, iTween.Hash("x", 10.61f, "easeType", iTween.EaseType.linear, "looptype", iTween.LoopType.none, "time", 1f, "oncomplete", "ShowBoxArrow", "oncompletetarget", gameObject));
    }

    void ShowBoxArrow()
    {
        Arrow.transform.position = new Vector2(-2.25f, .17f);
        Arrow.AddComponent<DownArrowEffect>();
        // The button is added at runtime. ActionDown names the method that tk2dButton sends to
        // targetObject, so a press on the box calls FilterBoxBtnUp on EngineScene.
        FilterBox.AddComponent<tk2dButton>();
        FilterBox.GetComponent<tk2dButton>().viewCamera = tk2dCamera.Instance.camera;
        FilterBox.GetComponent<tk2dButton>().targetObject = GameObject.Find("EngineScene");
        FilterBox.GetComponent<tk2dButton>().ActionDown = "FilterBoxBtnUp";
    }
   
    void FilterBoxBtnUp()
    {
        // Both the button and its collider are turned off so the box ignores taps while it slides
        // away and after it has moved.
        FilterBox.GetComponent<tk2dButton>().enabled = false;
        FilterBox.GetComponent<BoxCollider>().enabled = false;
        iTween.MoveTo(FilterBox, iTween.Hash("position", new Vector3(-7.39f, -0.3420014f), "easeType", iTween.EaseType.linear, "looptype", iTween.LoopType.none, "time", 1f));

        // The old filter becomes the next tappable button in the same way; pressing it calls
        // FilterBtnUp.
        FilterBad.AddComponent<tk2dButton>();
        FilterBad.GetComponent<tk2dButton>().viewCamera = tk2dCamera.Instance.camera;
        FilterBad.GetComponent<tk2dButton>().targetObject = GameObject.Find("EngineScene");
        FilterBad.GetComponent<tk2dButton>().ActionDown = "FilterBtnUp";
        FilterBad.AddComponent<ScaleBtnEffect>();

        iTween.Stop(Arrow);
        Arrow.transform.position = new Vector2(-7f, 0f);
    }

    void FilterBtnUp()
    {
        // Starts the three-part filter chain: old filter out, then NewFilter brings the new one
        // in, then MoveBoxCoverIn returns the cover and triggers MoveOilBottleIn.
        iTween.MoveTo(FilterBad, iTween.Hash("position", new Vector3(-7.06f, -0.5016929f), "easeType", iTween.EaseType.linear, "looptype", iTween.LoopType.none, "time", 1f, "oncomplete", "NewFilter", "oncompletetarget", gameObject));
    }

    void NewFilter()
    {
        iTween.MoveTo(FilterNew, iTween.Hash("position", new Vector3(-2.242568f, -0.501693f), "easeType", iTween.EaseType.linear, "looptype", iTween.LoopType.none, "time", 1f, "oncomplete", "MoveBoxCoverIn", "oncompletetarget", gameObject));
    }

    void MoveBoxCoverIn()
    {
        iTween.MoveTo(FilterBox, iTween.Hash("position", new Vector3(-2.407404f, -0.3420014f), "easeType", iTween.EaseType.linear, "looptype", iTween.LoopType.none, "time", 1f, "oncomplete", "MoveOilBottleIn", "oncompletetarget", gameObject));
    }

    void MoveOilBottleIn()
    {
        TaskSound.audio.Play();
        Par3.particleSystem.Play();
        iTween.MoveTo(OilBottle, iTween.Hash("position", new Vector3(-2.100033f, .14f), "easeType", iTween.EaseType.linear, "looptype", iTween.LoopType.none, "time", 1f, "oncomplete", "", "oncompletetarget", gameObject));
        // DepthMask is repositioned here before the Cup moves in two stages, first to y 2.39 and
        // then, through MoveCupIn, down to 1.99.
        GameObject.Find("DepthMask").transform.position = new Vector2(2.340061f, 1.252467f);
        iTween.MoveTo(GameObject.Find("Cup"), iTween.Hash("position", new Vector3(2.11f, 2.39f), "easeType", iTween.EaseType.linear, "looptype", iTween.LoopType.none, "time", 1f, "oncomplete", "MoveCupIn", "oncompletetarget", gameObject));
    }

    void MoveCupIn()
    {
        iTween.MoveTo(GameObject.Find("Cup"), iTween.Hash("position", new Vector3(2.1f, 1.99f), "easeType", iTween.EaseType.linear, "looptype", iTween.LoopType.none, "time", 1f, "oncomplete", "", "oncompletetarget", gameObject));
    }
    
    public void RotateOilBottle()
    {
        // Swaps to the "Oil4" sprite before tilting the bottle 90 degrees clockwise over 1 s.
        OilBottle.GetComponent<tk2dSprite>().SetSprite(OilBottle.GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("Oil4"));
        iTween.RotateTo(OilBottle, iTween.Hash("z", -90f, "easeType", iTween.EaseType.linear, "time", 1f));
        StartCoroutine(OilStartTime());
    }

    /// <summary>
    /// The oil layer appears 1 s after the tilt starts and stays for 3 s. The bottle is then
    /// righted and sent off to x -10, and that move's completion calls MoveWaterIn.
    /// </summary>
    IEnumerator OilStartTime()
    {
        yield return new WaitForSeconds(1f);
        OilLayer.SetActive(true);
        yield return new WaitForSeconds(3f);
        TaskSound.audio.Play();
        Par1.particleSystem.Play();
        OilLayer.SetActive(false);
        // GameObject.Find doesn't return inactive objects, so "Cup" can't be found by name after
        // this line.
        GameObject.Find("Cup").SetActive(false);
        iTween.RotateTo(OilBottle, iTween.Hash("z", 0f, "easeType", iTween.EaseType.linear, "time", 1f));
        iTween.MoveTo(OilBottle, iTween.Hash("position", new Vector3(-10f, 1.99f), "easeType", iTween.EaseType.linear, "looptype", iTween.LoopType.none, "time", 1f, "oncomplete", "MoveWaterIn", "oncompletetarget", gameObject));
    }

    void MoveWaterIn()
    {
        iTween.MoveTo(WaterBottle, iTween.Hash("position", new Vector3(3.05f, .14f), "easeType", iTween.EaseType.linear, "looptype", iTween.LoopType.none, "time", 1f, "oncomplete", "", "oncompletetarget", gameObject));
        
        Arrow.transform.position = new Vector2(-1.537704f, -0.290317f);
        Arrow.AddComponent<DownArrowEffect>();
    }

    public void StartWater()
    {
        iTween.Stop(Arrow);
        Arrow.transform.position = new Vector2(-10f, 0f);
        WaterBottle.GetComponent<tk2dSpriteAnimator>().Play();
        // The delegate is set once the clip is playing and fires when it finishes, so MoveWaterOut
        // runs after the pour animation rather than on a timer.
        WaterBottle.GetComponent<tk2dSpriteAnimator>().AnimationCompleted = MoveWaterOut;
    }

    /// <summary>
    /// Its parameters match tk2dSpriteAnimator.AnimationCompleted. It resets the bottle to the
    /// "Water1" sprite, sends it to x 10 and then calls ShowBlueWire.
    /// </summary>
    void MoveWaterOut(tk2dSpriteAnimator animator, tk2dSpriteAnimationClip clip)
    {
        TaskSound.audio.Play();
        Par2.particleSystem.Play();
        WaterBottle.GetComponent<tk2dSprite>().SetSprite(WaterBottle.GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("Water1"));
        iTween.MoveTo(WaterBottle, iTween.Hash("position", new Vector3(10f, .14f), "easeType", iTween.EaseType.linear, "looptype", iTween.LoopType.none, "time", 1f, "oncomplete", "ShowBlueWire", "oncompletetarget", gameObject));
    }

    void ShowBlueWire()
    {
        iTween.MoveTo(BlueWire, iTween.Hash("position", new Vector3(-3.631821f, 2.308436f), "easeType", iTween.EaseType.linear, "looptype", iTween.LoopType.none, "time", 1f, "oncomplete", "", "oncompletetarget", gameObject));
        Arrow.transform.position = new Vector2(-2.435122f, 3.14704f);
        Arrow.AddComponent<DownArrowEffect>();
    }

    /// <summary>
    /// Called externally after the blue wire step. Setting an opaque white color shows WireBlueOpen
    /// at the sprite's full color, and the red wire slides in with the arrow moved above it.
    /// </summary>
    public void ShowRedWire()
    {
        TaskSound.audio.Play();
        Par2.particleSystem.Play();
        GameObject.Find("WireBlueOpen").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
        iTween.MoveTo(RedWire, iTween.Hash("position", new Vector3(-3.649363f, 0.9339985f), "easeType", iTween.EaseType.linear, "looptype", iTween.LoopType.none, "time", 1f, "oncomplete", "", "oncompletetarget", gameObject));
        iTween.Stop(Arrow);
        // The old DownArrowEffect is destroyed before a new one is added, so the arrow doesn't end
        // up with two.
        Destroy(Arrow.GetComponent<DownArrowEffect>());
        Arrow.transform.position = new Vector2(-1.56f, 1.93f);
        Arrow.AddComponent<DownArrowEffect>();
    }

    public void SetRedWire()
    {
        TaskSound.audio.Play();
        Par3.particleSystem.Play();
        // Reveals the connected red wire, hides the arrow at x -10 and starts the engine sequence.
        GameObject.Find("WireRedOpen").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
        iTween.Stop(Arrow);
        Destroy(Arrow.GetComponent<DownArrowEffect>());
        Arrow.transform.position = new Vector2(-10f, 1.93f);
        StartCoroutine(StartEngine());
    }

    /// <summary>
    /// Timeline: 3 s wait, start sound and a 0.5 s camera shake of up to 0.2 units on x and y, 2 s
    /// later the running sound, then after 2 s more both wires slide off to x -10.63 and BtnNext is
    /// moved into view.
    /// </summary>
    IEnumerator StartEngine()
    {
        yield return new WaitForSeconds(3f);
        EngineStart.audio.Play();
        iTween.ShakePosition(GameObject.Find("tk2dCamera"), iTween.Hash("amount", new Vector3(.2f, .2f, 0f), "time", .5f));

        yield return new WaitForSeconds(2f);
        EngineStarted.audio.Play();

        yield return new WaitForSeconds(2f);
        iTween.MoveTo(GameObject.Find("WireBlueOpen"), iTween.Hash("position", new Vector3(-10.631821f, 2.308436f), "easeType", iTween.EaseType.linear, "looptype", iTween.LoopType.none, "time", 1f, "oncomplete", "", "oncompletetarget", gameObject));
        iTween.MoveTo(GameObject.Find("WireRedOpen"), iTween.Hash("position", new Vector3(-10.631821f, 2.308436f), "easeType", iTween.EaseType.linear, "looptype", iTween.LoopType.none, "time", 1f, "oncomplete", "", "oncompletetarget", gameObject));
        GameObject.Find("BtnNext").transform.position = new Vector2(4.22f, -0.23f);
    }

    void BackBtnUp()
    {
        // Loads by build index, so changes to the scene order in the build settings change where
        // this goes.
        Application.LoadLevel(5);
    }

    void NextBtnUp()
    {
        Application.LoadLevel(7);
    }

    void Update()
    {
        // Escape, which Unity also reports for the Android back key, goes to the same build index
        // 5 as BackBtnUp.
        if (Input.GetKey(KeyCode.Escape))
        {
            Application.LoadLevel(5);
        }
    }
}
