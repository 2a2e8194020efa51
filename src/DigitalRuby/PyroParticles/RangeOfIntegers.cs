/*
 * Serializable pair of int bounds, stored as a plain Minimum and Maximum.
 */
using System;
using UnityEngine;

namespace DigitalRuby.PyroParticles
{
	[Serializable]
	public struct RangeOfIntegers
	{
		public int Minimum;
		public int Maximum;
	}
}
