using System;
using System.Collections.Generic;

/// <summary>
/// An object standing behind a NatureLib collision, found again from the collision's handle.
/// </summary>
public class CollisionRefObject
{
	static Dictionary<int, CollisionRefObject> register = new Dictionary<int, CollisionRefObject>();

	protected IntPtr Ptr;
	public int PtrKey;

	public CollisionRefObject(IntPtr ptr)
	{
		Ptr = ptr;
		PtrKey = ptr.ToInt32();
		register[PtrKey] = this;
	}

	public static CollisionRefObject GetByPtr(IntPtr ptr)
	{
		return register[ptr.ToInt32()];
	}

	public void Unregister()
	{
		register.Remove(PtrKey);
	}
}
