using System;
using System.IO;

namespace SevenZip
{
    /// <summary>
    /// Provides the fields that represent properties idenitifiers for compressing.
    /// </summary>
    public enum CoderPropID
    {
        /// <summary>
        /// Specifies default property.
        /// </summary>
        DefaultProp = 0,
        /// <summary>
        /// Specifies size of dictionary.
        /// </summary>
        DictionarySize,
        /// <summary>
        /// Specifies size of memory for PPM*.
        /// </summary>
        UsedMemorySize,
        /// <summary>
        /// Specifies order for PPM methods.
        /// </summary>
        Order,
        /// <summary>
        /// Specifies block size.
        /// </summary>
        BlockSize,
        /// <summary>
        /// Specifies number of postion state bits for LZMA (0 <= x <= 4).
        /// </summary>
        PosStateBits,
        /// <summary>
        /// Specifies number of literal context bits for LZMA (0 <= x <= 8).
        /// </summary>
        LitContextBits,
        /// <summary>
        /// Specifies number of literal position bits for LZMA (0 <= x <= 4).
        /// </summary>
        LitPosBits,
        /// <summary>
        /// Specifies number of fast bytes for LZ*.
        /// </summary>
        NumFastBytes,
        /// <summary>
        /// Specifies match finder. LZMA: "BT2", "BT4" or "BT4B".
        /// </summary>
        MatchFinder,
        /// <summary>
        /// Specifies the number of match finder cyckes.
        /// </summary>
        MatchFinderCycles,
        /// <summary>
        /// Specifies number of passes.
        /// </summary>
        NumPasses,
        /// <summary>
        /// Specifies number of algorithm.
        /// </summary>
        Algorithm,
        /// <summary>
        /// Specifies the number of threads.
        /// </summary>
        NumThreads,
        /// <summary>
        /// Specifies mode with end marker.
        /// </summary>
        EndMarker
    };


    #region Coder
    /// <summary>
    /// Provides the fields that represent coding properties.
    /// </summary>
    public interface ISetCoderProperties
    {
        /// <summary>
        /// Ids and values are matched by position, so both arrays must have the same length.
        /// </summary>
        void SetCoderProperties(CoderPropID[] propIDs, object[] properties);
    }


    /// <summary>
    /// Provides a function that writes coder properties to a stream.
    /// </summary>
    public interface IWriteCoderProperties
    {
        /// <summary>
        /// Writes the current coder properties so a decoder can later be set up from them.
        /// </summary>
        void WriteCoderProperties(Stream outStream);
    }


    /// <summary>
    /// Provides fields that represent the progress of the encoding or decoding process.
    /// </summary>
    public interface ICodeProgress
    {
        /// <summary>
        /// Callback progress function
        /// </summary>
        /// <param name="inSize">
        /// Size of input data that was read.
        /// </param>
        /// <param name="outSize">
        /// Size of output data that was written.
        /// </param>
        void SetProgress(Int64 inSize, Int64 outSize);
    }
    #endregion


    #region Decoder
    /// <summary>
    /// Provides fields that represent properties for the decoder.
    /// </summary>
    public interface ISetDecoderProperties
    {
        /// <summary>
        /// Takes the bytes that WriteCoderProperties wrote.
        /// </summary>
        void SetDecoderProperties(byte[] properties);
    }
    #endregion
}
