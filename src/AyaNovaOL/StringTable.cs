/*
 * Loads a decompressed byte block from a manifest resource once, in the static constructor, and
 * returns strings from it by byte offset. Each entry is a length prefix of one, two or four bytes,
 * followed by that many bytes of UTF-16 text.
 */
namespace AyaNovaOL
{
  using System.Reflection;
  using System.Text;

  /// <summary>
  /// Reads length-prefixed strings from a packed manifest resource.
  /// </summary>
  internal class StringTable
  {
      internal static readonly byte[] s_data;

      static StringTable()
      {
          if (s_data != null) return;

          var executingAssembly = Assembly.GetExecutingAssembly();
          var readStream = executingAssembly.GetManifestResourceStream(
              executingAssembly.GetName().Name + executingAssembly.GetName().Name);
          s_data = ResourceDecompressor.Decompress(readStream);
      }

      internal static string Get(int offset)
      {
          int length;

          // If the top bit is clear, the prefix is one byte holding a length from 0 to 127. For
          // example, 0x0A means 10 bytes, which is 5 characters.
          if ((s_data[offset] & 0x80) == 0)
          {
              // one byte length
              length = s_data[offset];
              offset++;
          }
          else if ((s_data[offset] & 0x40) == 0)
          {
              // two byte length
              length = (s_data[offset] & ~0x80) << 8;
              // If the top bits are 10, the length is 14 bits. For example, 0x81 0x00 gives 256.
              length |= s_data[offset + 1];
              offset += 2;
          }
          else
          {
              // four byte length
              length = (s_data[offset] & ~0xC0) << 24;
              // If the top bits are 11, they are masked off, leaving a 30-bit length.
              length |= s_data[offset + 1] << 16;
              length |= s_data[offset + 2] << 8;
              length |= s_data[offset + 3];
              offset += 4;
          }

          if (length < 1)
              return string.Empty;

          // The length counts bytes, not characters.
          string text = Encoding.Unicode.GetString(s_data, offset, length);
          // The string is interned, so repeated lookups of one offset share a single instance.
          return string.Intern(text);
      }
  }
}
