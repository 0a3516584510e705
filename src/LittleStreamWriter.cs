/*
 * Appends values to a growing byte list via BitConverter: one byte per bool, four per int or
 * float, and a string as its int length plus two bytes per char. cursor counts the bytes written.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class LittleStreamWriter
{
	private List<byte> listBytes;
	public int cursor;

	public LittleStreamWriter()
	{
		this.listBytes = new List<byte> ();
		this.cursor = 0;
	}

	public void Write(bool value)
	{
		byte b = Convert.ToByte(value);
		this.listBytes.Add(b);
		this.cursor++;
	}

	public void Write(int value)
	{
		byte[] bytes = BitConverter.GetBytes(value);
		this.listBytes.AddRange(bytes);
		this.cursor += bytes.Length;
	}

	public void Write(float value)
	{
		byte[] bytes = BitConverter.GetBytes (value);
		this.listBytes.AddRange (bytes);
		this.cursor += bytes.Length;
	}

	public void Write(string value)
	{
		// Length is counted in chars, so "hi" writes 4 + 2 × 2 = 8 bytes.
		int length = value.Length;
		byte[] bytes = BitConverter.GetBytes (length);
		this.listBytes.AddRange (bytes);
		this.cursor += bytes.Length;
		for (int i = 0; i < length; i++)
		{
			byte[] bytes2 = BitConverter.GetBytes (value[i]);
			this.listBytes.AddRange (bytes2);
			this.cursor += bytes2.Length;
		}
	}

	public byte[] getBytes()
	{
		return this.listBytes.ToArray ();
	}
}
