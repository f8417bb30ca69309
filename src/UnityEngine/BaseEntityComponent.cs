/*
 * Base for entity components: init finds the owning BaseEntity through getComponentEx and stores
 * it in host. gameManager reads the singleton on each access.
 */
using Asserts.scripts.gameScript.gameObject;
using RenteTec.inherit;
using UnityEngine;
using gameScript.manager;
using RenteTec.extension;

namespace UnityEngine {
	public abstract class BaseEntityComponent : BaseComponent {
		[HideInInspector]
		public BaseEntity host;

		protected GameManager gameManager {
			get { return GameManager.instance; }
		}

		public override void init() {
			host = this.getComponentEx<BaseEntity>();
		}
	}
}
