/*
 * Reads values back from a byte array in LittleStreamWriter's layout, advancing cursor. Each Read
 * checks the remaining length first and returns false with a default value instead of reading past
 * the end. The array is held by reference, not copied.
 */
using UnityEngine;
using System;

public class LittleStreamReader
{
	private byte[] insideBytes;
	public int cursor;

	public LittleStreamReader(ref byte[] bytes)
	{
		this.insideBytes = bytes;
		this.cursor = 0;
	}

	public bool Read(out bool value)
	{
		if (this.insideBytes.Length < this.cursor + 1)
		{
			value = false;
			return false;
		}
		value = BitConverter.ToBoolean (this.insideBytes, this.cursor);
		this.cursor++;
		return true;
	}

	public bool Read(out int value)
	{
		if (this.insideBytes.Length < this.cursor + 4)
		{
			value = 0;
			return false;
		}
		value = BitConverter.ToInt32 (this.insideBytes, this.cursor);
		this.cursor += 4;
		return true;
	}

	public bool Read(out float value)
	{
		if (this.insideBytes.Length < this.cursor + 4)
		{
			value = 0f;
			return false;
		}
		value = BitConverter.ToSingle (this.insideBytes, this.cursor);
		this.cursor += 4;
		return true;
	}

	public bool Read(out string value)
	{
		string text = "";
		if (this.insideBytes.Length < this.cursor + 4)
		{
			value = "";
			return false;
		}
		int num = BitConverter.ToInt32 (this.insideBytes, this.cursor);
		this.cursor += 4;
		// Each char takes 2 bytes, so a length of 3 needs 6 bytes after the 4-byte prefix.
		if (this.insideBytes.Length < this.cursor + num * 2f)
		{
			value = "";
			return false;
		}
		for (int i = 0; i < num; i++)
		{
			char c = BitConverter.ToChar (this.insideBytes, this.cursor);
			this.cursor += 2;
			text += c.ToString ();
		}
		value = text;
		return true;
	}
}
