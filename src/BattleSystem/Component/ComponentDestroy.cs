namespace BattleSystem.Component
{
	using UnityEngine;
	using PathologicalGames;
	using JalbeRex.Interface;

	/// <summary>
	/// Componentes to destroy VFX after ends the maxDuration and return a delegate to date.
	/// </summary>
	public class ComponentDestroy : MonoBehaviour,IComponent
	{
		private SpawnPool _pool;
		private System.Action<Transform> _action;
		[SerializeField]
		private ParticleSystem[] particles;
		private bool _onUpdate =false ;
		private float _maxDuration=1;
		private int _renderQueue=3000;
		private int _OriginalRenderQueue=3000;


		private void Start ()
		{
		}

		private void OnDestroy ()
		{
			ClearAll ();
		}

		private void ClearAll ()
		{
			_pool = null;
			_action = null;
			particles = null;
		}


		private void Update()
		{
			if (_onUpdate) {
				if (particles != null) {
					foreach (var item in particles) {
						// Reapplied every frame while _onUpdate is set, which only the
						// three-argument InitObject does. Renderer.material gives this renderer
						// its own material instance, so other effects keep their queue.
						item.renderer.material.renderQueue = _renderQueue;
					}
				}
			}
		}

		public void InitObject ()
		{
			InitObject (_maxDuration);
		}


		/// <summary>
		/// Inits the object.
		/// </summary>
		/// <param name="time">Time of destroy</param>
		public void InitObject (float time)
		{
			_pool = PoolManager.Pools [BattleManager.PoolName];
			_maxDuration = time;
			// Invoke finds the method by its name string, so renaming RemoveObject silently stops
			// the timer.
			Invoke ("RemoveObject", _maxDuration);
		}

		/// <summary>
		/// Inits the object.
		/// </summary>
		/// <param name="time">Time of destroy.</param>
		/// <param name="renderQ">New value of renderQueue.</param>
		/// <param name="action">Action.</param>
		public void InitObject (float time, int renderQ, System.Action<Transform> action)
		{
			_pool = PoolManager.Pools [BattleManager.PoolName];
			_action = action;
			_maxDuration = time;
			_renderQueue = renderQ;
			_onUpdate = true;
			particles = gameObject.GetComponentsInChildren<ParticleSystem> ();
			Invoke ("RemoveObject", _maxDuration);
		}

		/// <summary>
		/// Inits the object.
		/// </summary>
		/// <param name="time">Time of destroy.</param>
		/// <param name="action">Action.</param>
		public void InitObject (float time, System.Action<Transform> action)
		{
			_pool = PoolManager.Pools [BattleManager.PoolName];
			_action = action;

			_maxDuration = time;
			Invoke ("RemoveObject", _maxDuration);
		}


		/// <summary>
		/// Removes the object.
		/// </summary>
		public void RemoveObject ()
		{
			if (_action != null) {
				// The callback runs before reparenting and despawn, so it still sees the effect
				// where it played.
				_action (transform);
			}




			if (_pool != null) {


				if (transform.parent != _pool.gameObject.transform) {
					transform.parent = _pool.gameObject.transform;
				}

				// Transform is reset before Despawn so the next spawn starts from the same local
				// state.
				transform.localPosition = Vector3.one;
				transform.localRotation = Quaternion.Euler (Vector3.zero);
				transform.localScale = Vector3.one;
				_pool.Despawn (transform);
				// Only this component is destroyed and the pooled object survives, so each spawn
				// needs a fresh ComponentDestroy.
				Destroy (this);
			} else {
				// _pool is null only if no InitObject ran; the object is then left alive.
				Debug.LogError ("null");
			}

		}
	}
}
