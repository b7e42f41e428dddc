/*
 * Attribute for tagging native callback methods; the constructor discards its type argument.
 */
using System;

public sealed class MonoPInvokeCallbackAttribute : Attribute
{
	public MonoPInvokeCallbackAttribute(Type type)
	{
	}
}
