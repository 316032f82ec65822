// The engine's part for one stage: builds the objects its scene holds, with the inspector's values,
// plays it with scripted input and contacts, and prints what the game's own objects report.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

// Reset empties the object lists and PlayerPrefs and reseeds Random from the tick count, so it has
// to come first, and random draws can differ from run to run.
Engine.Reset("Stage1");
// This is set after Reset, which clears PlayerPrefs, and before any component is added, so the
// Awake of every script already sees it.
PlayerPrefs.SetInt("Controller", 1); // pad controls, as the option menu stores them

// The constructor adds the listed components and runs their Awake at once, so they still see the
// tag "Untagged"; the initializer sets the tag only afterwards.
GameObject Make(string name, string tag = "Untagged", params Type[] components) => new GameObject(name, components) { tag = tag };
// GetField looks only on the object's own runtime type, so a private field declared in a base
// class is not found; GetField then gives null and SetValue throws.
void Set(object target, string field, object value) =>
    target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);

Make("Main Camera", "MainCamera", typeof(Camera));
var se = Make("SE").AddComponent<ADXSESound>();

// The HUD: hearts, score gauge and medals.
var canvas = Make("Canvas", "Canvas", typeof(Canvas), typeof(Animator));
// AddComponent runs Awake here, before the fields below are filled in. Start runs at the first
// Engine.Step, after all the wiring is done.
var hearts = canvas.AddComponent<HpManager>();
// Prefab marks the object as an asset, so its components never run and Find does not see it; only
// copies made by Instantiate are live.
hearts.hpOnPfb = Engine.Prefab(new GameObject("HpOn", typeof(RectTransform)));
hearts.hpOffPfb = Engine.Prefab(new GameObject("HpOff", typeof(RectTransform)));
hearts.hpOnPanel = Make("HpOnPanel");
hearts.hpOffPanel = Make("HpOffPanel");
hearts.Icon = Make("Icon");
hearts.DamageIcon = Make("DamageIcon");
// The array and its length come from HpManager itself; the loop only fills the slots that already
// exist.
for (int i = 0; i < hearts.shakeBars.Length; i++) hearts.shakeBars[i] = Make("HpBar" + i).AddComponent<ShakeBar>();
Set(hearts, "SE_sound", se);
var score = canvas.AddComponent<TearmarineScore>();
score.ScoreSlider = Make("ScoreSlider").AddComponent<Slider>();
score.Score_Obj = Make("ScoreText", "Untagged", typeof(Text));
Set(score, "SE_sound", se);
var medal = canvas.AddComponent<Medal>();

// The player, its scissors and shoot position, and its bullet prefab.
var player = Make("player", "Player", typeof(CircleCollider2D), typeof(Rigidbody2D), typeof(Animator));
var scissors = Make("Scissors");
scissors.transform.SetParent(player.transform);
var shootPos = Make("ShootPos");
shootPos.transform.SetParent(scissors.transform);
// As an asset, this bullet's NormalBullet never runs; only copies made from it appear in
// FindObjectsOfType.
var bullet = Engine.Prefab(new GameObject("Bullet"));
bullet.layer = LayerMask.NameToLayer("Bullet");
bullet.AddComponent<CircleCollider2D>();
bullet.AddComponent<Rigidbody2D>();
bullet.AddComponent<NormalBullet>();
var controller = player.AddComponent<PlayerController>();
controller.anim = player.GetComponent<Animator>();
controller.bullet = bullet;
controller.shootPos = shootPos.transform;
controller.Hunbari = Make("Hunbari", "Untagged", typeof(Image));
Set(controller, "Score", score);
Set(controller, "SE_sound", se);
var health = player.AddComponent<PlayerHp>();
health.canvas = canvas.GetComponent<Canvas>();
health.anim = controller.anim;
Set(health, "SE_sound", se);
player.AddComponent<TearmarineCount>().canvas = canvas.GetComponent<Canvas>();
medal.playerController = controller;
medal.playerHp = health;

// An enemy area whose child enemy holds the hit area, an enemy attack and a Tearmarine.
var area = Make("EnemyArea", "Untagged", typeof(BoxCollider2D));
// The enemy's SetParent below keeps its world position (0, 0), so its localPosition becomes (-8,
// 0).
area.transform.position = new Vector3(8, 0);
var enemy = Make("Enemy");
enemy.transform.SetParent(area.transform);
var hitArea = Make("HitArea", "Untagged", typeof(CircleCollider2D), typeof(EnemyHP));
hitArea.transform.SetParent(enemy.transform);
var appearance = area.AddComponent<Appearance>();
appearance.EffectObject = Engine.Prefab(new GameObject("Effect"));
Set(appearance, "SEsound", se);
var attack = Make("EnemyAttack", "EnemyAttackArea", typeof(BoxCollider2D), typeof(EnemyAttackPoint));
var tearmarine = Make("Tearmarine", "Tearmarine", typeof(CircleCollider2D), typeof(Tearmarine));

// The first frame runs Start on every active script, then Update on each of them.
Engine.Step();

// The button is held for exactly one Step, then released; Input.EndFrame closes each Step.
Input.Press("joystick button 2");
Engine.Step();
Input.Release("joystick button 2");
Engine.Step();
// The bullet is taken here, before the contacts below, which use it as the object that hits the
// enemy.
var shot = Object.FindObjectOfType<NormalBullet>();
Console.WriteLine($"Pad button 2: {Object.FindObjectsOfType<NormalBullet>().Length} bullet(s) in the scene");

// Contact sends the message to both objects, each with the other's first Collider2D, so the player
// gets the area's BoxCollider2D.
Engine.Contact("OnTriggerEnter2D", player, area);
Engine.Step();
// activeSelf reports only the enemy's own flag, not whether its parent is active.
Console.WriteLine($"Player enters the enemy area: enemy active = {enemy.activeSelf}");

Engine.Contact("OnTriggerEnter2D", shot.gameObject, hitArea);
Engine.Step();
Console.WriteLine($"Bullet reaches the enemy: enemy active = {enemy.activeSelf}, dead = {appearance.dead}, bullets = {Object.FindObjectsOfType<NormalBullet>().Length}");

Engine.Contact("OnTriggerEnter2D", player, tearmarine);
// Two full frames run before the score text is read.
Engine.Step(2);
Console.WriteLine($"Player picks up the Tearmarine: score = {score.Score_Obj.GetComponent<Text>().text}");

Engine.Contact("OnTriggerEnter2D", player, attack);
Engine.Step();
Console.WriteLine($"Enemy attack: hp = {hearts.hp} of {hearts.maxHp}, no-damage medal = {medal.damagemedal}");
