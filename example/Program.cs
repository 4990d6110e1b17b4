// The engine's part: builds the course on each load of the scene and plays it as a player and physics would.
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

// Each Build sets this to its new finish collider, and the scripted finish message sends whatever
// it holds at that point.
Collider goal = null;
// Subscribed before loading because the stub's LoadScene clears the scene and raises sceneLoaded
// at once; in the other order nothing would be built.
SceneManager.sceneLoaded += Build;
SceneManager.LoadScene(0);
// Captured once for the messages below; Frame looks the player up afresh on every step.
var player = Of<player_move>().gameObject;
Input.axes["Vertical"] = 1;
// Pressed keys last a single Step, which clears them, while held keys and axes stay until cleared
// here.
Input.pressed.Add(KeyCode.Space);
Frame("walk forward");
player.transform.position += Vector3.down; // lands, as physics would
Input.held.Add(KeyCode.LeftShift);
Frame("sprint");
Input.axes.Clear();
Input.pressed.Add(KeyCode.Space);
Frame("jump");
Input.held.Add(KeyCode.LeftControl);
Frame("crouch");
Input.held.Clear();
Frame("stand");
Of<moving_obs>().gameObject.SendMessage("OnTriggerStay", player.GetComponent<Collider>());
Frame("touched by the moving obstacle");
Of<spin>().gameObject.SendMessage("OnTriggerStay", player.GetComponent<Collider>());
Frame("touched by the spinning block");
player.SendMessage("OnCollisionEnter", new Collision { gameObject = Of<spin>().gameObject, contacts = new[] { new ContactPoint { normal = new Vector3(0, 0, 1) } } });
Frame("hit the spinning block");
player.SendMessage("OnTriggerEnter", goal);
Frame("at the finish", 0);
Frame("a second on", 1);
Frame("two seconds on", 1);
Frame("three seconds on", 1);
// Looked up again rather than taken from the captured player, so this moves whichever player the
// scene holds now.
Of<player_move>().position = Vector3.down * 6;
Frame("fallen");

void Build(Scene scene)
{
    Debug.Log($"Scene {scene.buildIndex} loaded");
    var ground = Add<Collider>("Untagged", Vector3.down * 0.5f);
    // Layer 8 matches the mask 1 << 8 = 256 set below; Raycast tests bit g.layer of the mask, so
    // only this box counts as ground.
    ground.gameObject.layer = 8;
    // Centred at y -0.5 and 1 thick, the box's top lies at y 0.
    ground.transform.localScale = new Vector3(20, 1, 200);
    var player = Add<Rigidbody>("Player", Vector3.up * 1.5f).gameObject;
    player.AddComponent<CapsuleCollider>();
    player.AddComponent<player_move>().groundLayer = new LayerMask { value = 1 << ground.gameObject.layer };
    player.AddComponent<player_health>();
    player.AddComponent<fall_detection>();
    var finish = player.AddComponent<FinishGame>();
    // Texts start inactive, and Frame lists only the texts of active objects.
    finish.winText = new GameObject { activeSelf = false }.AddComponent<TextMeshProUGUI>();
    finish.winText.text = "You win!";
    finish.restartText = new GameObject { activeSelf = false }.AddComponent<TextMeshProUGUI>();
    Add<cam_follow>("MainCamera", default).player = player.transform;
    var cup = Add<trophy>("Untagged", default);
    // The inactive prefab stays out of Frame's trophy lookup; the stub's Instantiate makes an
    // active copy carrying its tag.
    cup.trophyPrefab = new GameObject { tag = "Trophy", activeSelf = false };
    cup.player = player.transform;
    Add<moving_obs>("Obstacle", new Vector3(3, 0.5f, 10));
    Add<spin>("Obstacle", new Vector3(0, 0.5f, 20));
    goal = Add<Collider>("finish", new Vector3(0, 0.5f, 90));
}

Transform Of<T>() where T : Component => Object.FindObjectOfType<T>().transform;

T Add<T>(string tag, Vector3 position) where T : Component, new()
{
    var thing = new GameObject { tag = tag };
    thing.transform.position = position;
    return thing.AddComponent<T>();
}

void Frame(string step, float seconds = 0.5f)
{
    Engine.Step(seconds);
    var player = Of<player_move>();
    var shown = Engine.scene.Where(g => g.activeSelf);
    // OfType<string> drops the nulls from objects without a text component; only the first active
    // Trophy-tagged object is reported.
    Debug.Log($"{step}: player {player.position} scale {player.localScale} velocity {player.GetComponent<Rigidbody>().linearVelocity}; block turned {Of<spin>().eulerAngles.y}; camera {Of<cam_follow>().position}; time scale {Time.timeScale}; texts [{string.Join(", ", shown.Select(g => g.GetComponent<TextMeshProUGUI>()?.text).OfType<string>())}]; "
        + $"trophy {shown.FirstOrDefault(g => g.CompareTag("Trophy"))?.transform.position}");
}
