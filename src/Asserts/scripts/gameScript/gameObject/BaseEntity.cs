/*
 * Base for game characters that gathers a set of behaviour components and routes shooting,
 * jumping, damage and death through them. init first stores the GameManager, then finds and loads
 * the model, then finds and initialises the other components. Only after that does FixedUpdate
 * call loop, and only while the game reports it is in progress. A gun shot plays effects and
 * sound, runs the attack and records whether it hit. Death switches on the ragdoll, zeroes health,
 * throws the current weapon and records the kill against the shooter or the global status manager.
 */
using System;
using Game.Script.GameObject;
using Asserts.scripts.gameScript.gameObject.baseComponent;
using Asserts.scripts.gameScript.gameObject;
using Asserts.scripts.RenteTec.util;
using gameScript.manager;
using Game.Script.Config;
using Game.Script.GameObject.BaseComponents;
using Game.Script.GameObject.Weapon.OneShootGun;
using Game.Script.GameObject.PlayerPackage.Component;
using Game.Script.GameObject.Weapon;
using Game.Script.Util;
using UnityEngine;
using Object = UnityEngine.Object;
using Asserts.scripts.RenteTec.component;

namespace Asserts.scripts.gameScript.gameObject {

	public abstract class BaseEntity : BaseMainComponent {
		public ComState comState { get; private set; }
		public ComMove comMove { get; private set; }
		public ComAnime comAnime { get; private set; }
		public ComWeapon comWeapon { get; private set; }
		public ComJump comJump { get; private set; }
		public ComAttack comAttack { get; private set; }
		public ComEffect_Base comEffect { get; private set; }
		public ComSound comSound { get; private set; }
		public ComHealth_Base comHealth { get; private set; }
		public ComRagDoll comRagdoll { get; private set; }
		public ComPickUp_Base comPickUp { get; private set; }
		public ComStatus comStatus { get; private set; }
		public ComBuff comBuff { get; private set; }
		public ComOptimization comOpt { get; private set; }
		public ComModel comModel { get; private set; }
		public ComVehicle comVehicle { get; private set; }
		public ComStuck comStuck { get; private set; }
		public ComPack comPack { get; private set; }
		/// <summary>
		/// Read through comModel, so it is valid only after loadModel has run.
		/// </summary>
		public Transform model => comModel.model;
		public string showName { get; protected set; }
		/// <summary>
		/// Delegates to the health component, which is null until initComponents has run.
		/// </summary>
		public bool isDead => comHealth.isDead();
		protected GameManager gameManager;
		protected bool mirrorOpen;
		/// <summary>
		/// Set at the end of initComponents, so FixedUpdate never runs loop against unassigned
		/// components.
		/// </summary>
		private bool hasInit = false;

		public abstract void fireNoEnergyDeal();

		/// <summary>
		/// gameManager is set first because FixedUpdate reads it. The model component is found and
		/// loaded before any other component is initialised.
		/// </summary>
		public override void init() {
			gameManager = GameManager.instance;
			loadModel();
			initComponents();
		}

		void loadModel() {
			comModel = findAndInitComponent<ComModel>();
			comModel.loadModel();
		}


		void FixedUpdate() {
			if (hasInit && gameManager.isInGame()) {
				loop();
			}
		}

		/// <summary>
		/// An override that adds components must still reach this base call: hasInit is set only
		/// here, and without it loop never runs.
		/// </summary>
		protected virtual void initComponents() {
			comMove = findAndInitComponent<ComMove>();
			comAnime = findAndInitComponent<ComAnime>();
			comWeapon = findAndInitComponent<ComWeapon>();
			comJump = findAndInitComponent<ComJump>();
			comAttack = findAndInitComponent<ComAttack>();
			comEffect = findAndInitComponent<ComEffect_Base>();
			comHealth = findAndInitComponent<ComHealth_Base>();
			comSound = findAndInitComponent<ComSound>();
			comState = findAndInitComponent<ComState>();
			comRagdoll = findAndInitComponent<ComRagDoll>();
			comPickUp = findAndInitComponent<ComPickUp_Base>();
			comStatus = findAndInitComponent<ComStatus>();
			comBuff = findAndInitComponent<ComBuff>();
			comOpt = findAndInitComponent<ComOptimization>();
			comVehicle = findAndInitComponent<ComVehicle>();
			comStuck = findAndInitComponent<ComStuck>();
			comPack = findAndInitComponent<ComPack>();
			this.hasInit = true;
		}

		public override void loop() {
			loopComponents();
		}

		public virtual void ejectorShootOnce(Ejector ejector) {
			comSound.playSoundOnce(ejector.attackSoundName, 1f, false);
			comAttack.ejectorAttackOnce(ejector);
		}

		public virtual void gunShootOnce(GunWeapon gunWeapon) {
			comEffect.createAutoDestroyParticle(gunWeapon.muzzlePoint.position, "fire 20", 500);
			comSound.playSoundOnce(gunWeapon.attackSoundName, 1f, true);
			// res supplies the end point and the hit flag used for the trail, the hit particle and
			// the shot record below.
			var res = comAttack.gunAttackOnce(gunWeapon);
			// Sniper weapons get no trail; every other gun draws one from the muzzle to the end
			// point of the shot.
			if (!(gunWeapon is BaseSnipper)) {
				comEffect.createAutoDestroyTrail(gunWeapon.muzzlePoint.position, gunWeapon.trailEffectName,
					res.endPoint,
					gunWeapon.trailFlySpeed);
			}

			comEffect.createHitParticle(res);
			comStatus.recordShoot(res.hit);
		}

		public virtual void OnTriggerEnter(Collider other) {
			// Entering a trigger tagged deadZone kills the entity as a Drop, with no weapon.
			if (other.gameObject.CompareTag(Tag.DEADZONE)) {
				dead(DeadType.Drop, null);
			}
		}
		
		public virtual void playShootAnime(int type) {
			// Only machine-gun and one-shot types animate, and other types do nothing. Only the
			// machine gun has a matching stop in stopShootAnime.
			if (type == WeaponType.MACHINEGUN) {
				comAnime.playShootAttack();
			} else if (type == WeaponType.ONESHOT) {
				comAnime.playOneShootAttack();
			}
		}

		public virtual void stopShootAnime(int type) {
			if (type == WeaponType.MACHINEGUN) {
				comAnime.stopShootAttack();
			}
		}

		public void playCombatAttackAnime(string attackAnimeName) {
			// The combat attack starts only when the hand is idle; otherwise the request is
			// dropped.
			if (comAnime.handIsIdle()) {
				comAnime.playCombatAttack(attackAnimeName);
			}
		}
		
		public virtual void openMirror() => mirrorOpen = true;

		public virtual void closeMirror() => mirrorOpen = false;

		public virtual void quitSnipperMode(bool instant, BaseSnipper snipper) {
		}

		public virtual void enterSnipperMode(bool instant, BaseSnipper snipper) {
		}

		public virtual void damage(BaseWeapon currentWeapon) => comHealth.damage(currentWeapon);

		public virtual void dead(DeadType deadType, BaseWeapon weapon) {
			comRagdoll.initRagDoll(0, 0.1f, 0);
			comHealth.zeroHP();
			comWeapon.throwCurrentWeapon(true, true);
			// Gun and Combat deaths need a non-null weapon, because the kill is credited to
			// weapon.host's status. Drop and Stuck deaths go to the global status manager with no
			// killer. Any other type records no kill, but live time and rank are still recorded.
			if (deadType == DeadType.Gun || deadType == DeadType.Combat) {
				weapon.host.comStatus.recordKill(weapon.host, this, weapon, deadType);
			} else if (deadType == DeadType.Drop || deadType == DeadType.Stuck) {
				gameManager.StatusManager.recordKill(null, this, weapon, deadType);
			}

			comStatus.recordLiveTime();
			comStatus.recordRank();
		}

		protected void setInGround() {
			// Casts straight down up to 1000 units. On Terrain the entity snaps to the hit point;
			// on anything else it is counted as a dead enemy and destroyed. A miss leaves it where
			// it is.
			var result = Physics.Raycast(transform.position, Vector3.down, out var info, 1000, Physics.DefaultRaycastLayers);
			if (result) {
				if (info.collider.gameObject.CompareTag(Tag.TERRAIN)) {
					Debug.DrawLine(transform.position, info.point, Color.cyan, 10);
					transform.position = info.point;
				} else {
					gameManager.EnemyManager.deadOneEnemy();
					Object.Destroy(this.gameObject);
				}
			}
		}

		public void jump() {
			// Starts the jump movement and the jump animation together; stopJump only ends the
			// animation.
			comJump.jump();
			comAnime.startJump();
		}

		public void stopJump() => comAnime.stopJump();

		void OnDrawGizmos() {
			Gizmos.DrawSphere(transform.position, .5f);
		}
	}
}
