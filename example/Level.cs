// Does the Unity editor's part: registers the prefabs and the levels, and places every component
// as the inspector would.
using Assets.Project.Scripts.View;
using Framework.StatSystem;
using Project.Actors;
using Project.Constructs;
using Project.Effects;
using Project.Player;
using Project.Root;
using Project.Sound;
using Project.Triggers;
using Project.View;
using Project.World;
using Testing.Root;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// Builds the scene in code. Program.Status looks up Player, Enemy, Wounds Text and Dialog Text
    /// with GameObject.Find, so these object names must stay as they are.
    /// </summary>
    public static class Level
    {
        /// <summary>Ticks Tester.test.</summary>
        public static bool test;

        /// <summary>
        /// Program.Main calls this before Scene.Load(0). Application.LoadLevel rejects any index
        /// that has no entry in levels, so the entries must be added before a level is loaded.
        /// </summary>
        public static void Register()
        {
            // Resources keeps each prefab as its build action under the name. Resources.Load
            // returns it, and adding the same name again replaces the earlier action.
            Resources.AddPrefab("SoundRing", ring =>
            {
                ring.AddComponent<SpriteRenderer>();
                ring.AddComponent<SoundRingEffect>();
            });
            Resources.AddPrefab("SongNote", note =>
            {
                note.AddComponent<SpriteRenderer>();
                note.AddComponent<SongNoteEffect>();
            });
            // Clip is called inside the build action, so each run of the action creates a fresh
            // clip.
            Resources.AddPrefab("SteamBurst", steam => steam.AddComponent<SteamBurstEffect>().clip = Clip("steam"));
            // Clearing first keeps a second call from appending more levels. Build is added twice,
            // so indices 0 and 1 are both valid and build identical scenes.
            Application.levels.Clear();
            Application.levels.Add(Build);
            Application.levels.Add(Build);
        }

        /// <summary>
        /// Along x: the door at -6, the player at 0, the dialog at 3, the trap at 7, a wall at 12
        /// hiding the player from the enemy at 16, and a row of tiles from -8 to 22 below them.
        /// </summary>
        private static void Build()
        {
            var root = new GameObject("Root");
            root.AddComponent<GameRoot>();
            root.AddComponent<AudioVisualDirector>();
            root.AddComponent<WorldLoader>();
            // The flag is copied when the level is built, so changing Level.test afterwards only
            // affects levels built later.
            root.AddComponent<Tester>().test = test;

            var camera = new GameObject("Main Camera");
            camera.transform.position = new Vector3(0f, 10f, -10f);
            // Tilting 45 degrees about x turns forward (0,0,1) into about (0,-0.71,0.71), so from
            // (0,10,-10) the view passes through the origin, the player's spot.
            camera.transform.rotation = Quaternion.Euler(new Vector3(45f, 0f, 0f));

            var player = new GameObject("Player");
            player.AddComponent<Rigidbody>();
            player.AddComponent<BoxCollider>();
            player.AddComponent<CharacterController>();
            player.AddComponent<ActorClassifier>().teamNumber = 0;
            var wounds = player.AddComponent<Woundable>();
            wounds.maxWounds = 3;
            player.AddComponent<Attributes>();
            var input = player.AddComponent<PlayerInput>();
            input.humClip = Clip("hum");
            input.freezeMelody = new FreezeMelody(Clip("freeze melody"), 6f, 5f);
            player.AddComponent<PlayerMover>();
            player.AddComponent<PlayerAnimator>();
            player.AddComponent<PlayerDeathHandler>();
            var speaker = player.AddComponent<DialogSpeaker>();
            var playerVisual = Child(player, "Visual", Vector3.zero);
            playerVisual.AddComponent<Animator>();
            playerVisual.AddComponent<SpriteRenderer>();
            playerVisual.AddComponent<FaceCamera>();

            var enemy = new GameObject("Enemy");
            enemy.transform.position = new Vector3(16f, 0f, 0f);
            enemy.AddComponent<Rigidbody>();
            enemy.AddComponent<BoxCollider>();
            enemy.AddComponent<ActorClassifier>().teamNumber = 1;
            enemy.AddComponent<Woundable>();
            enemy.AddComponent<BasicEnemySensor>().alertClip = Clip("alert");
            var chaser = enemy.AddComponent<EnemyChaseMover>();
            chaser.angryClip = Clip("angry");
            chaser.approachForce = 3f;
            chaser.attackForce = 8f;
            enemy.AddComponent<SongResponder>();
            enemy.AddComponent<EnemyDeathHandler>().deathClip = Clip("enemy death");
            // Child sets the world position, not one relative to the parent, so the visual is
            // given the enemy's own position. Vector3.zero here would leave it at the origin, 16
            // units from the enemy.
            var enemyVisual = Child(enemy, "Visual", enemy.transform.position);
            enemyVisual.AddComponent<SpriteRenderer>();
            enemyVisual.AddComponent<FaceCamera>();

            var wall = new GameObject("Wall");
            wall.layer = 9;
            wall.transform.position = new Vector3(12f, 0f, 0f);
            wall.AddComponent<BoxCollider>().size = new Vector3(0.5f, 2f, 2f);

            var tiles = new GameObject("Tiles");
            tiles.transform.position = new Vector3(0f, -1f, 0f);
            // x runs -8, -6, ..., 22, giving 16 tiles two units apart, each at y = -1 like their
            // parent.
            for (int x = -8; x <= 22; x += 2)
            {
                var tile = Child(tiles, "Tile", new Vector3(x, -1f, 0f));
                tile.AddComponent<MeshRenderer>();
                tile.AddComponent<Loadable>();
            }

            var trap = new GameObject("Trap");
            trap.transform.position = new Vector3(7f, 0f, 0f);
            trap.AddComponent<BoxCollider>().enabled = false;
            var frequency = trap.AddComponent<FrequencyTrap>();
            frequency.trapTime = 2f;
            frequency.holdTime = 1f;
            Child(trap, "Visual", trap.transform.position).AddComponent<MeshRenderer>();

            var dialog = new GameObject("Dialog Trigger");
            dialog.transform.position = new Vector3(3f, 0f, 0f);
            // As a trigger it reports overlaps without blocking, so the player can walk through x
            // = 3.
            dialog.AddComponent<BoxCollider>().isTrigger = true;
            dialog.AddComponent<DialogTrigger>().resourceName = "Intro";

            var door = new GameObject("Door");
            door.transform.position = new Vector3(-6f, 0f, 0f);
            door.AddComponent<BoxCollider>();
            door.AddComponent<DoorBehaviour>();

            var woundsText = new GameObject("Wounds Text");
            var woundsDisplay = woundsText.AddComponent<WoundsDisplay>();
            // The display writes to a Text on its own object and shows the player's Woundable,
            // taken from the player built above.
            woundsDisplay.element = woundsText.AddComponent<Text>();
            woundsDisplay.target = wounds;

            var dialogText = new GameObject("Dialog Text");
            var dialogDisplay = dialogText.AddComponent<DialogDisplay>();
            dialogDisplay.element = dialogText.AddComponent<Text>();
            // Linked to the player's DialogSpeaker rather than to the trigger object.
            dialogDisplay.speaker = speaker;
        }

        /// <summary>
        /// Position is set in world space after parenting, so callers pass world coordinates and
        /// the child lands exactly there.
        /// </summary>
        private static GameObject Child(GameObject parent, string name, Vector3 position)
        {
            var child = new GameObject(name);
            child.transform.parent = parent.transform;
            child.transform.position = position;
            return child;
        }

        /// <summary>
        /// Only a name is set, with no audio data. The stub AudioSource prints this name when the
        /// clip is played at a point.
        /// </summary>
        private static AudioClip Clip(string name)
        {
            return new AudioClip { name = name };
        }
    }
}
