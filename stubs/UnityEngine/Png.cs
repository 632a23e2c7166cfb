// Part of the engine stand-in for Unity's Texture2D.EncodeToPNG: a plain PNG encoder (8-bit RGB, no
// filtering, the image data deflated by ZLibStream, each chunk closed by its CRC-32).
using System.IO;
using System.IO.Compression;
using System.Text;

namespace UnityEngine {
	static class Png {
		static readonly uint[] crcTable = CrcTable();

		public static byte[] Encode(int width, int height, byte[] rgb) {
			MemoryStream png = new MemoryStream();
			png.Write(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G', 13, 10, 26, 10 });
			byte[] header = new byte[13];
			BigEndian(header, 0, (uint)width);
			BigEndian(header, 4, (uint)height);
			header[8] = 8; // bits per sample
			// Colour type 2 is RGB with no alpha channel, so any transparency is lost, while
			// Unity's EncodeToPNG keeps alpha for a texture that has it.
			header[9] = 2; // RGB
			Chunk(png, "IHDR", header);

			MemoryStream data = new MemoryStream();
			using (ZLibStream zlib = new ZLibStream(data, CompressionLevel.Optimal, true)) {
				for (int y = 0; y < height; y++) {
					zlib.WriteByte(0); // row filter: none
					zlib.Write(rgb, y * width * 3, width * 3);
				}
			}
			Chunk(png, "IDAT", data.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		static void Chunk(Stream png, string type, byte[] data) {
			byte[] head = new byte[8];
			BigEndian(head, 0, (uint)data.Length);
			Encoding.ASCII.GetBytes(type, 0, 4, head, 4);
			png.Write(head);
			png.Write(data);
			uint crc = 0xFFFFFFFFu;
			for (int i = 4; i < 8; i++) crc = crcTable[(crc ^ head[i]) & 0xFF] ^ (crc >> 8);
			foreach (byte b in data) crc = crcTable[(crc ^ b) & 0xFF] ^ (crc >> 8);
			byte[] tail = new byte[4];
			BigEndian(tail, 0, crc ^ 0xFFFFFFFFu);
			png.Write(tail);
		}

		static void BigEndian(byte[] buffer, int at, uint value) {
			buffer[at] = (byte)(value >> 24);
			buffer[at + 1] = (byte)(value >> 16);
			buffer[at + 2] = (byte)(value >> 8);
			buffer[at + 3] = (byte)value;
		}

		static uint[] CrcTable() {
			uint[] table = new uint[256];
			for (uint n = 0; n < 256; n++) {
				uint c = n;
				for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1;
				table[n] = c;
			}
			return table;
		}
	}
}
