/*
 * Reads values back in DataOutputStream's big-endian layout: each read moves a cursor over a
 * private copy of the bytes, and reading past the end throws EndOfStreamException.
 */
using System;
using System.Text;

/// <summary>
/// Reads what DataOutputStream wrote, big-endian.
/// </summary>
public class DataInputStream
{
	private byte[] data;

	private int pos;

	public DataInputStream(sbyte[] data)
	{
		this.data = new byte[data.Length];
		Buffer.BlockCopy(data, 0, this.data, 0, data.Length);
	}

	public sbyte readByte()
	{
		if (pos >= data.Length)
		{
			throw new System.IO.EndOfStreamException();
		}
		return (sbyte)data[pos++];
	}

	public bool readBoolean()
	{
		return readByte() != 0;
	}

	public int readInt()
	{
		int value = 0;
		for (int i = 0; i < 4; i++)
		{
			// The cast to byte keeps a negative sbyte from spreading its sign; bytes 00 00 01 2C
			// give 300.
			value = value << 8 | (byte)readByte();
		}
		return value;
	}

	public string readUTF()
	{
		// The length is two unsigned bytes, so a string holds 0 to 65535 bytes.
		int length = (byte)readByte() << 8 | (byte)readByte();
		if (pos + length > data.Length)
		{
			throw new System.IO.EndOfStreamException();
		}
		string value = Encoding.UTF8.GetString(data, pos, length);
		pos += length;
		return value;
	}

	/// <summary>
	/// How many bytes are left to read.
	/// </summary>
	public int available()
	{
		return data.Length - pos;
	}

	public void close()
	{
	}
}
