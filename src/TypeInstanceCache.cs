/*
 * Hands out one instance per type, created with its parameterless constructor on first request and
 * reused afterward.
 */
using System;
using System.Collections;

namespace OneClickRestore
{
	internal class TypeInstanceCache
	{
		private System.Collections.Hashtable cache = new System.Collections.Hashtable();

		public object GetInstanceOfType(System.Type type)
		{
			object instance = this.cache[type];
			// A Hashtable gives null for an absent key.
			if (instance == null)
			{
				instance = System.Activator.CreateInstance(type); 
				this.cache[type] = instance;
			}
			return instance;
		}
	}
}
