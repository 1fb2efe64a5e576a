/*
 * Exception type raised when a native object cannot be created.
 */
using UnityEngine;
using System;

namespace TELREVIK.Core
{
	public class TELREVIKException : Exception
	{		
		public TELREVIKException(string message) : base(message)
		{
			
		}

	}
}
