/*
 * Gets a binary formatter from FFormatter with the flags false and true and serializes a
 * serializable Holder whose Extra field holds a non-serializable Plain. Serializing must not fail,
 * and Name and Kind must come back intact.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using Lorvomex.Common.Defs;
using Xunit;

namespace Backend.Tests.Defs
{
	public class FFormatterTests
	{
		private class Plain
		{
			public int Value = 1;
		}

		private enum Kind { First, Second }

		[Serializable]
		private class Holder
		{
			public string Name = "kept";
			public Kind Kind = Kind.Second;
			public object Extra = new Plain();
		}

		[Fact]
		public void SoftFormatterSkipsAMemberOfANonSerializableType()
		{
			IFormatter formatter;
			Assert.True(FFormatter.GetBinaryFormatter(out formatter, false, true).Success);
			using (MemoryStream stream = new MemoryStream())
			{
				formatter.Serialize(stream, new Holder());
				stream.Position = 0;
				Holder back = (Holder)formatter.Deserialize(stream);

				Assert.Equal("kept", back.Name);
				Assert.Equal(Kind.Second, back.Kind);
			}
		}
	}
}
