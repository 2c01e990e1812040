/*
 * Generates pseudo-random longs with a linear congruential step: the next state is the previous
 * state times the multiplier plus the increment, modulo 2^48.
 */
using System;

public class WCGRandomGen {
	
    static long m_modulus = (long)Math.Pow(2, 48);
    static long m_increment = 11;
    static long m_multiplier = 25214903917;
	
	long _m_previous;
	
	public WCGRandomGen(long _seed) {
		_m_previous = _seed;
	}
	
    public long Previous {
        get {
            return _m_previous;
        }
    }
	
    public long rand() {
        long current = (_m_previous * m_multiplier + m_increment) % m_modulus;
        _m_previous = current;
        // The product can overflow and make the state negative; it is stored as is but returned as
        // its absolute value.
        return current > 0 ? current : -current;
    }
}
