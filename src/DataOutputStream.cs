using System;
using System.IO;
using System.Text;

/// <summary>
/// Writes values big-endian, as Java's DataOutputStream does; a string is a 2-byte length and its
/// UTF-8 bytes.
/// </summary>
public class DataOutputStream
{
	private MemoryStream stream = new MemoryStream();

	public void writeByte(int value)
	{
		stream.WriteByte((byte)value);
	}

	public void writeBool(bool value)
	{
		writeByte(value ? 1 : 0);
	}

	public void writeInt(int value)
	{
		writeByte(value >> 24);
		writeByte(value >> 16);
		writeByte(value >> 8);
		writeByte(value);
	}

	public void writeUTF(string value)
	{
		byte[] bytes = Encoding.UTF8.GetBytes(value);
		writeByte(bytes.Length >> 8);
		writeByte(bytes.Length);
		stream.Write(bytes, 0, bytes.Length);
	}

	public sbyte[] toByteArray()
	{
		byte[] bytes = stream.ToArray();
		sbyte[] data = new sbyte[bytes.Length];
		Buffer.BlockCopy(bytes, 0, data, 0, bytes.Length);
		return data;
	}

	public void close()
	{
		stream.Dispose();
	}
}
