/*
 * Event data naming the editor screen key, the target object's id, and whether to create a new
 * object, all set only through the constructor.
 */
using System;

namespace VelriRex.KnownObjects
{
	public class EditorDisplayNeededArgs: EventArgs
	{
		public string EditorScreenKey { get; private set; }

		public Guid ObjectId { get; private set; }

		public bool CreateNew { get; private set; }

		public EditorDisplayNeededArgs(string screenKey, Guid objectId, bool createNew)
		{
			EditorScreenKey = screenKey;
			ObjectId = objectId;
			CreateNew = createNew;
		}
	}
}
