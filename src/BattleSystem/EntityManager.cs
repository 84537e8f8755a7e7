/*
 * Keeps one shared registry that maps each entity's ID to the entity, so a message can find its
 * receiver by ID. Callers register and remove entities, and lookups return null for unknown IDs.
 * The shared instance is created on first use.
 */
using System.Collections.Generic;

namespace BattleSystem
{
	/// <summary>
	/// 按ID管理所有实体, 消息通过它找到接收者
	/// </summary>
	public class EntityManager
	{
		private static EntityManager instance;
		private Dictionary<int, BaseGameEntity> _entityMap = new Dictionary<int, BaseGameEntity> ();

		public static EntityManager Instance ()
		{
			if (instance == null) {
				instance = new EntityManager ();
			}
			return instance;
		}

		public void RegisterEntity (BaseGameEntity entity)
		{
			// This assigns through the indexer, so registering a second entity with an existing ID
			// replaces the first instead of throwing.
			_entityMap [entity.ID ()] = entity;
		}

		public void RemoveEntity (BaseGameEntity entity)
		{
			BaseGameEntity temp;
			// The entry is removed only while it still holds this same object, so removing an
			// entity that was replaced under its ID leaves the newer one registered.
			if (_entityMap.TryGetValue (entity.ID (), out temp) && temp == entity) {
				_entityMap.Remove (entity.ID ());
			}
		}

		public BaseGameEntity GetEntityFromID (int id)
		{
			BaseGameEntity entity;
			// An unknown ID leaves entity at its default, so the method returns null.
			_entityMap.TryGetValue (id, out entity);
			return entity;
		}
	}
}
