/*
 * Computes an MD5-style digest: ComputeHash sets up a context, Init loads four state words, Update
 * buffers input into 64-byte blocks and runs Transform on each full block, and Finish pads the
 * message, appends its bit length and writes the 16-byte digest. The context is a struct whose
 * four array fields are references, so Init, Update and Finish all change the same arrays even
 * though the struct is passed by value. ComputeHashString adds a repeat count on top, hashing the
 * UTF-8 bytes of a string thousands of times and returning lowercase hex. The steps must run in
 * the order Init, Update, Finish; only Finish fills the digest bytes.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.Runtime.CompilerServices;
class Md5Hasher {
	private const byte S11=7;
	private const byte S12=12;
	private const byte S13=17;
	private const byte S14=22;
	private const byte S21=5;
	private const byte S22=9;
	private const byte S23=14;
	private const byte S24=20;
	private const byte S31=4;
	private const byte S32=11;
	private const byte S33=16;
	private const byte S34=23;
	private const byte S41=6;
	private const byte S42=10;
	private const byte S43=15;
	private const byte S44=21;
	private byte[] padding;
	/// <summary>
	/// The four mixing functions, one for each group of 16 steps in Transform, work bit by bit on
	/// three state words.
	/// </summary>
	private uint FunctionF(uint x, uint y, uint z) {
		return (((x & y) | ((~ x) & z)));
	}
	private uint FunctionG(uint x, uint y, uint z) {
		return (((x & z) | (y & ~ z)));
	}
	private uint FunctionH(uint x, uint y, uint z) {
		return (((x ^ y) ^ z));
	}
	private uint FunctionI(uint x, uint y, uint z) {
		return ((y ^ (x | ~ z)));
	}
	/// <summary>
	/// Rotates a 32-bit word left by n; the shifts passed here range from 4 to 23, so neither shift
	/// amount reaches 32.
	/// </summary>
	private uint RotateLeft(uint x, byte n) {
		return (x << n) | (x >> (32 - n));
	}
	/// <summary>
	/// Each step adds the mixing result, one message word and one step constant to a, rotates by s,
	/// then adds b; uint arithmetic wraps modulo 2^32 in the default unchecked context.
	/// </summary>
	private void RoundF(ref uint a, uint b, uint c, uint d, uint x, byte s, uint t) {
		a=RotateLeft(a + (this.FunctionF(b, c, d) + x + t), s) + b;
	}
	private void RoundG(ref uint a, uint b, uint c, uint d, uint x, byte s, uint t) {
		a=RotateLeft(a + (this.FunctionG(b, c, d) + x + t), s) + b;
	}
	private void RoundH(ref uint a, uint b, uint c, uint d, uint x, byte s, uint t) {
		a=RotateLeft(a + (this.FunctionH(b, c, d) + x + t), s) + b;
	}
	private void RoundI(ref uint a, uint b, uint c, uint d, uint x, byte s, uint t) {
		a=RotateLeft(a + (this.FunctionI(b, c, d) + x + t), s) + b;
	}
	/// <summary>
	/// Mixes one 16-word block into the four state words in 64 steps, four groups of 16, with the
	/// word roles rotating a, d, c, b from step to step and each group reading the block words in
	/// its own order; the final additions fold the result into the previous state, which is what
	/// chains one block to the next.
	/// </summary>
	private void Transform(uint[] state, uint[] block) {
		uint a=state[0];
		uint b=state[1];
		uint c=state[2];
		uint d=state[3];
		this.RoundF(ref a, b, c, d, block[0], 7, 3614090360U);
		this.RoundF(ref d, a, b, c, block[1], 12, 3905402710U);
		this.RoundF(ref c, d, a, b, block[2], 17, 606105819U);
		this.RoundF(ref b, c, d, a, block[3], 22, 3250441966U);
		this.RoundF(ref a, b, c, d, block[4], 7, 4118548399U);
		this.RoundF(ref d, a, b, c, block[5], 12, 1200080426U);
		this.RoundF(ref c, d, a, b, block[6], 17, 2821735955U);
		this.RoundF(ref b, c, d, a, block[7], 22, 4249261313U);
		this.RoundF(ref a, b, c, d, block[8], 7, 1770035416U);
		this.RoundF(ref d, a, b, c, block[9], 12, 2336552879U);
		this.RoundF(ref c, d, a, b, block[10], 17, 4294925233U);
		this.RoundF(ref b, c, d, a, block[11], 22, 2304563134U);
		this.RoundF(ref a, b, c, d, block[12], 7, 1804603682U);
		this.RoundF(ref d, a, b, c, block[13], 12, 4254626195U);
		this.RoundF(ref c, d, a, b, block[14], 17, 2792965006U);
		this.RoundF(ref b, c, d, a, block[15], 22, 1236535329U);
		this.RoundG(ref a, b, c, d, block[1], 5, 4129170786U);
		this.RoundG(ref d, a, b, c, block[6], 9, 3225465664U);
		this.RoundG(ref c, d, a, b, block[11], 14, 643717713U);
		this.RoundG(ref b, c, d, a, block[0], 20, 3921069994U);
		this.RoundG(ref a, b, c, d, block[5], 5, 3593408605U);
		this.RoundG(ref d, a, b, c, block[10], 9, 38016083U);
		this.RoundG(ref c, d, a, b, block[15], 14, 3634488961U);
		this.RoundG(ref b, c, d, a, block[4], 20, 3889429448U);
		this.RoundG(ref a, b, c, d, block[9], 5, 568446438U);
		this.RoundG(ref d, a, b, c, block[14], 9, 3275163606U);
		this.RoundG(ref c, d, a, b, block[3], 14, 4107603335U);
		this.RoundG(ref b, c, d, a, block[8], 20, 1163531501U);
		this.RoundG(ref a, b, c, d, block[13], 5, 2850285829U);
		this.RoundG(ref d, a, b, c, block[2], 9, 4243563512U);
		this.RoundG(ref c, d, a, b, block[7], 14, 1735328473U);
		this.RoundG(ref b, c, d, a, block[12], 20, 2368359562U);
		this.RoundH(ref a, b, c, d, block[5], 4, 4294588738U);
		this.RoundH(ref d, a, b, c, block[8], 11, 2272392833U);
		this.RoundH(ref c, d, a, b, block[11], 16, 1839030562U);
		this.RoundH(ref b, c, d, a, block[14], 23, 4259657740U);
		this.RoundH(ref a, b, c, d, block[1], 4, 2763975236U);
		this.RoundH(ref d, a, b, c, block[4], 11, 1272893353U);
		this.RoundH(ref c, d, a, b, block[7], 16, 4139469664U);
		this.RoundH(ref b, c, d, a, block[10], 23, 3200236656U);
		this.RoundH(ref a, b, c, d, block[13], 4, 681279174U);
		this.RoundH(ref d, a, b, c, block[0], 11, 3936430074U);
		this.RoundH(ref c, d, a, b, block[3], 16, 3572445317U);
		this.RoundH(ref b, c, d, a, block[6], 23, 76029189U);
		this.RoundH(ref a, b, c, d, block[9], 4, 3654602809U);
		this.RoundH(ref d, a, b, c, block[12], 11, 3873151461U);
		this.RoundH(ref c, d, a, b, block[15], 16, 530742520U);
		this.RoundH(ref b, c, d, a, block[2], 23, 3299628645U);
		this.RoundI(ref a, b, c, d, block[0], 6, 4096336452U);
		this.RoundI(ref d, a, b, c, block[7], 10, 1126891415U);
		this.RoundI(ref c, d, a, b, block[14], 15, 2878612391U);
		this.RoundI(ref b, c, d, a, block[5], 21, 4237533241U);
		this.RoundI(ref a, b, c, d, block[12], 6, 1700485571U);
		this.RoundI(ref d, a, b, c, block[3], 10, 2399980690U);
		this.RoundI(ref c, d, a, b, block[10], 15, 4293915773U);
		this.RoundI(ref b, c, d, a, block[1], 21, 2240044497U);
		this.RoundI(ref a, b, c, d, block[8], 6, 1873313359U);
		this.RoundI(ref d, a, b, c, block[15], 10, 4264355552U);
		this.RoundI(ref c, d, a, b, block[6], 15, 2734768916U);
		this.RoundI(ref b, c, d, a, block[13], 21, 1309151649U);
		this.RoundI(ref a, b, c, d, block[4], 6, 4149444226U);
		this.RoundI(ref d, a, b, c, block[11], 10, 3174756917U);
		this.RoundI(ref c, d, a, b, block[2], 15, 718787259U);
		this.RoundI(ref b, c, d, a, block[9], 21, 3951481745U);
		state[0]=state[0] + a;
		state[1]=state[1] + b;
		state[2]=state[2] + c;
		state[3]=state[3] + d;
	}
	/// <summary>
	/// Clears the bit count and loads the starting state; with seed 0, the only value ComputeHash
	/// passes, the products vanish and the four words equal the literals.
	/// </summary>
	private void Init(BufferPairB context, uint seed) {
		context.AltWordsA[0]=0U;
		context.AltWordsA[1]=0U;
		context.AltWordsB[0]=1732584193U + seed * 11U;
		context.AltWordsB[1]=4023233417U + seed * 71U;
		context.AltWordsB[2]=2562383102U + seed * 37U;
		context.AltWordsB[3]=271733878U + seed * 97U;
	}
	private void Update(BufferPairB context, byte[] input, uint length) {
		uint[] block=new uint[16];
		int index=0;
		uint i=0U;
		uint j=0U;
		// The position in the partial block comes from the bit count before this input is added,
		// as bits / 8 mod 64: a context already holding 70 bytes (560 bits) resumes at index 6.
		index=(int)context.AltWordsA[0] >> 3 & 63;
		// If adding the new bits wraps the low word, the sum comes out smaller than before, so one
		// is carried into the high word.
		if (context.AltWordsA[0] + (length << 3) < context.AltWordsA[0]) {
			context.AltWordsA[1]=context.AltWordsA[1] + 1U;
		}
		context.AltWordsA[0]=context.AltWordsA[0] + (length << 3);
		// length << 3 drops the top three bits of length, and length >> 29 adds exactly those bits
		// to the high word, so the 64-bit count stays right for any uint length.
		context.AltWordsA[1]=context.AltWordsA[1] + (length >> 29);
		int inputIndex=0;
		// Bytes are copied one at a time into the 64-byte buffer; each time it fills, the block is
		// transformed and the index restarts at 0, so a tail of fewer than 64 bytes stays buffered
		// for the next Update or for Finish.
		while (length > 0U) {
			context.AltBytesA[index++]=input[inputIndex];
			inputIndex++;
			if (index != 64) {
				length--;
				continue;
			}
			i=0U;
			j=0U;
			while (i < 16U) {
				// Four buffered bytes form one word with the lowest-addressed byte in the low bits
				// (little-endian).
				block[i]=(uint)context.AltBytesA[j + 3U] << 24 | (uint)context.AltBytesA[j + 2U] << 16 | (uint)context.AltBytesA[j + 1U] << 8 | context.AltBytesA[j];
				i++;
				j += 4U;
			}
			this.Transform(context.AltWordsB, block);
			index=0;
			length--;
		}
	}
	private void Finish(BufferPairB context) {
		uint[] block=new uint[16];
		int index=0;
		uint i=0U;
		uint j=0U;
		uint padLength=0U;
		// The bit count is captured before padding, because the padding Update below adds its own
		// bits to the count.
		block[14]=context.AltWordsA[0];
		block[15]=context.AltWordsA[1];
		index=(int)context.AltWordsA[0] >> 3 & 63;
		// Padding always adds at least one byte and leaves the buffer at index 56: from index 0 it
		// adds 56 bytes, and from index 60 it adds 60, four to finish a block and 56 more; the
		// first pad byte is 128 and the rest are zeros.
		padLength=(uint)((index < 56) ? (56 - index) : (120 - index));
		this.Update(context, this.padding, padLength);
		i=0U;
		j=0U;
		// Only words 0 to 13 come from the buffer; words 14 and 15 already hold the bit count, low
		// word first.
		while (i < 14U) {
			block[i]=(uint)context.AltBytesA[j + 3U] << 24 | (uint)context.AltBytesA[j + 2U] << 16 | (uint)context.AltBytesA[j + 1U] << 8 | context.AltBytesA[j];
			i++;
			j += 4U;
		}
		this.Transform(context.AltWordsB, block);
		i=0U;
		j=0U;
		// The digest is the four state words written out low byte first, 16 bytes in all.
		while (i < 4U) {
			context.AltBytesB[j]=(byte)(context.AltWordsB[i] & 255U);
			context.AltBytesB[j + 1U]=(byte)(context.AltWordsB[i] >> 8 & 255U);
			context.AltBytesB[j + 2U]=(byte)(context.AltWordsB[i] >> 16 & 255U);
			context.AltBytesB[j + 3U]=(byte)(context.AltWordsB[i] >> 24 & 255U);
			i++;
			j += 4U;
		}
	}
	public byte[] ComputeHash(byte[] data) {
		BufferPairB context=default(BufferPairB);
		context.AltWordsA=new uint[2];
		context.AltWordsB=new uint[4];
		context.AltBytesA=new byte[64];
		context.AltBytesB=new byte[16];
		this.Init(context, 0U);
		this.Update(context, data, (uint)data.Length);
		this.Finish(context);
		// A new context is built on each call, so one hasher can be reused; the array returned is
		// that call's own digest array.
		return context.AltBytesB;
	}
	public string ComputeHashString(string text) {
		UTF8Encoding encoding=new UTF8Encoding();
		byte[] bytes=encoding.GetBytes(text);
		Md5Hasher hasher=new Md5Hasher();
		// The byte sum wraps modulo 256, and the round count is 1000 times the larger of sum / 20
		// and 3: for abc the bytes total 294, which wraps to 38, and 38 / 20 = 1 gives 3000
		// rounds; a sum of 255 gives the most, 12000, and an empty string sums to 0 and gets 3000.
		byte sum=0;
		for (int i=0; i < bytes.Length; i++) {
			sum = (byte)(sum + bytes[i]);
		}
		int rounds=(int)(1000 * Math.Max((int)sum / 20, 3));
		for (int round=0; round < rounds; round++) {
			// Each round hashes the previous digest, so from the second round on the input is 16
			// bytes.
			bytes=hasher.ComputeHash(bytes);
		}
		string result="";
		for (int k=0; k < bytes.Length; k++) {
			// Each byte becomes two lowercase hex digits, giving a 32-character string.
			result += Convert.ToString((int)bytes[k], 16).PadLeft(2, '0');
		}
		return result;
	}
	/// <summary>
	/// The padding block is a 128 byte followed by 63 zeros; Finish passes Update as many as all 64
	/// of them.
	/// </summary>
	public Md5Hasher() {
		byte[] block=new byte[64];
		block[0]=128;
		this.padding=block;
	}
}
/// <summary>
/// The hashing context: AltWordsA the 64-bit bit count (low word first), AltWordsB the four state
/// words, AltBytesA the 64-byte input buffer and AltBytesB the 16-byte digest.
/// </summary>
struct BufferPairB {
	public uint[] AltWordsA;
	public uint[] AltWordsB;
	public byte[] AltBytesA;
	public byte[] AltBytesB;
}
