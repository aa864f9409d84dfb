/*
 * Assembly-level attribute that may appear several times; its constructor ignores the name passed
 * in.
 */
using System;

namespace vc.cppcli.attributes.m
{
	[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
	internal class CppInlineNamespaceAttribute : Attribute
	{
		public CppInlineNamespaceAttribute(string name)
		{
		}
	}
}
