/*
 * Internal record of a reflected member: whether it is a field, its Type and its MemberInfo.
 */
using System;
using System.Reflection;

namespace LitJson
{
	internal struct PropertyMetadata
	{
		public bool IsField;

		public Type Type;

		public MemberInfo Info;
	}
}
