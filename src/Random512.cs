using System;

/// <summary>
/// WELL512 generator. The same seed gives the same numbers on every client, so a PVP match seeds it
/// once and each side rolls alike.
/// </summary>
public class Random512
{
	private uint[] _state = new uint[16];
	private uint _index = 0;

	public Random512()
	{
		Seed(Environment.TickCount);
	}

	public void Seed(long seed)
	{
		uint s = (uint)seed;
		for (int i = 0; i < 16; ++i)
		{
			s = s * 1812433253u + (uint)i + 1u;
			_state[i] = s;
		}
		_index = 0;
	}

	private uint NextUInt()
	{
		uint a = _state[_index];
		uint c = _state[(_index + 13) & 15];
		uint b = a ^ c ^ (a << 16) ^ (c << 15);
		c = _state[(_index + 9) & 15];
		c ^= (c >> 11);
		a = _state[_index] = b ^ c;
		uint d = a ^ ((a << 5) & 0xDA442D24u);
		_index = (_index + 15) & 15;
		a = _state[_index];
		_state[_index] = a ^ b ^ d ^ (a << 2) ^ (b << 18) ^ (c << 28);
		return _state[_index];
	}

	private double NextDouble()
	{
		return NextUInt() / 4294967296.0;
	}

	/// 0 ~ max-1
	public uint Next(uint max)
	{
		if (max == 0) return 0;
		return NextUInt() % max;
	}

	public uint Next(int max)
	{
		return Next((uint)Math.Max(0, max));
	}

	/// min ~ max (max 포함)
	public int Next(int min, int max)
	{
		if (max <= min) return min;
		return min + (int)(NextDouble() * ((long)max - min + 1));
	}

	/// 0 ~ max, 소수점 digits 자리까지
	public float Next(float max, int digits)
	{
		return Next(0f, max, digits);
	}

	public float Next(float min, float max)
	{
		return min + (float)(NextDouble() * (max - min));
	}

	public float Next(float min, float max, int digits)
	{
		return (float)Math.Round(Next(min, max), digits);
	}

	/// probability(0~100) 안에 들어왔는지
	public bool IsInNext100(float probability)
	{
		return NextDouble() * 100.0 < probability;
	}
}
