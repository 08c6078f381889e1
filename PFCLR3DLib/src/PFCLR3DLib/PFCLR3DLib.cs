/*
 * Wraps two native pf3DLib objects for managed callers: a profile map holding float profiles of
 * one length up to a maximum count, and a buffer reader that takes raw frame bytes and returns
 * profiles, qualifiers and frame and peak counts. Each wrapper keeps a raw pointer to its native
 * object and passes every member call straight to it, converting between IntPtr and native byte or
 * float pointers. Dispose and the finalizer both reach System_Empty_S_TAG, which frees the native
 * memory and nulls the pointer. Member calls use the pointer with no null check, so they must not
 * be made after disposal.
 */
using System;

namespace PFCLR3DLib
{
    public class PFCLRProfileMap : IDisposable
    {
        // Native

        unsafe internal pf3DLib.PFProfileMap * m_profilemap = null;


        // Constructor(s)

        unsafe public PFCLRProfileMap()
        {
            // Allocates an 8-byte raw block and constructs the native map in place; if Construct
            // throws, the block is freed before rethrowing so it does not leak.
            pf3DLib.PFProfileMap* memory = (pf3DLib.PFProfileMap*)NativeMethods.New(8ul);
            pf3DLib.PFProfileMap* profilemap = null;
            try { if (memory != null) profilemap = memory->Construct(); } catch { NativeMethods.Delete(memory); throw; }
            this.m_profilemap = profilemap;
        }

        unsafe public PFCLRProfileMap(PFCLRProfileMap pfCLRProfileMap)
        {
            // Copies from the other wrapper's native map, so that wrapper must not be disposed
            // yet.
            pf3DLib.PFProfileMap* memory = (pf3DLib.PFProfileMap*)NativeMethods.New(8ul);
            pf3DLib.PFProfileMap* profilemap = null;
            try { if (memory != null) profilemap = memory->Construct(pfCLRProfileMap.m_profilemap); } catch { NativeMethods.Delete(memory); throw; }
            this.m_profilemap = profilemap;
        }

        unsafe public PFCLRProfileMap(ulong profileLength, ulong maxProfiles)
        {
            pf3DLib.PFProfileMap* memory = (pf3DLib.PFProfileMap*)NativeMethods.New(8ul);
            pf3DLib.PFProfileMap* profilemap = null;
            // Passes the profile length and maximum profile count straight to the native
            // constructor.
            try { if (memory != null) profilemap = memory->Construct(profileLength, maxProfiles); } catch { NativeMethods.Delete(memory); throw; }
            this.m_profilemap = profilemap;
        }


        // Destructor(s)

        ~PFCLRProfileMap()
        {
            Dispose(false);
        }

        protected virtual void Dispose(bool disposing)
        {
            System_Empty_S_TAG();
        }

        public void Dispose()
        {
            Dispose(true);
            // The native memory is already released here, so the finalizer is skipped.
            GC.SuppressFinalize(this);
        }

        unsafe private void System_Empty_S_TAG()
        {
            pf3DLib.PFProfileMap * profilemap = this.m_profilemap;
            // Destroy runs the native teardown before Delete frees the block; nulling the field
            // turns a second Dispose or a later finalizer into a no-op.
            if (profilemap != null) { profilemap->Destroy(); NativeMethods.Delete(profilemap); this.m_profilemap = null; }
        }


        // Member functions

        unsafe public ulong getProfilesCount() { return m_profilemap->getProfilesCount(); }

        /// <summary>
        /// The returned IntPtr points at float storage that the native map owns; the managed side
        /// never frees it.
        /// </summary>
        unsafe public IntPtr getNewProfile() { float* t = m_profilemap->getNewProfile(); IntPtr t1 = new IntPtr(t); return t1; }

        unsafe public IntPtr getProfile(ulong profileIndex)	    { float* t = m_profilemap->getProfile(profileIndex); IntPtr t1 = new IntPtr(t); return t1; }

        unsafe public ulong getProfileLength() { return m_profilemap->getProfileLength(); }

        unsafe public ulong getMaxProfiles() { return m_profilemap->getMaxProfiles(); }

        unsafe public void reset() { m_profilemap->reset(); }

        unsafe public bool isFull() { return m_profilemap->isFull(); }
    }

    public class PFCLRBufferReader3D : IDisposable
    {
        // Native

        unsafe internal pf3DLib.PFBufferReader3D* m_pfBufferReader3D = null;


        // Destructor(s)

        ~PFCLRBufferReader3D()
        {
            Dispose(false);
        }

        protected virtual void Dispose(bool disposing)
        {
            System_Empty_S_TAG();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        unsafe private void System_Empty_S_TAG()
        {
            // Only frees the block and clears the field; no native Destroy call is made here.
            NativeMethods.Delete(m_pfBufferReader3D);
            m_pfBufferReader3D = null;
        }


        // Member functions

        unsafe public void notify(IntPtr dataBuffer, uint frameWidth, uint frameHeight) { m_pfBufferReader3D->notify((byte*)dataBuffer.ToPointer(), frameWidth, frameHeight); }

        unsafe public ulong getAvailable3DFrames() { return m_pfBufferReader3D->getAvailable3DFrames(); }

        unsafe public ulong getAvailablePeaks(byte algorithmNumber) { return m_pfBufferReader3D->getAvailablePeaks(algorithmNumber); }

        /// <summary>
        /// Passes algorithm number 0.
        /// </summary>
        unsafe public ulong getAvailablePeaks() { return m_pfBufferReader3D->getAvailablePeaks(0); }
        
        /// <summary>
        /// profile must point to writable float memory; the native bool result is returned
        /// unchanged.
        /// </summary>
        unsafe public bool getProfile(IntPtr profile, ulong frameNumber, ulong peakNumber)	{ return m_pfBufferReader3D->getProfile((float *)profile.ToPointer(), frameNumber, peakNumber); }

        /// <summary>
        /// Passes peak number 0.
        /// </summary>
        unsafe public bool getProfile(IntPtr profile, ulong frameNumber) { return m_pfBufferReader3D->getProfile((float*)profile.ToPointer(), frameNumber, 0); }

        /// <summary>
        /// Passes frame 0 and peak 0.
        /// </summary>
        unsafe public bool getProfile(IntPtr profile) { return m_pfBufferReader3D->getProfile((float*)profile.ToPointer(), 0, 0); }

        unsafe public bool getQualifier(byte qualifierNumber, IntPtr qualifier, ulong frameNumber, ulong peakNumber) { return m_pfBufferReader3D->getQualifier(qualifierNumber, (float*)qualifier.ToPointer(), frameNumber, peakNumber); }

        unsafe public bool getQualifier(byte qualifierNumber, IntPtr qualifier, ulong frameNumber) { return m_pfBufferReader3D->getQualifier(qualifierNumber, (float*)qualifier.ToPointer(), frameNumber, 0); }

        /// <summary>
        /// Passes frame 0 and peak 0 for the chosen qualifier number.
        /// </summary>
        unsafe public bool getQualifier(byte qualifierNumber, IntPtr qualifier) { return m_pfBufferReader3D->getQualifier(qualifierNumber, (float*)qualifier.ToPointer(), 0, 0); }
    }
}
