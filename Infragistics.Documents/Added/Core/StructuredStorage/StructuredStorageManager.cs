using System;
using System.IO;
using OpenMcdf;

namespace Infragistics.Documents.Core.StructuredStorage
{
	/// <summary>
	/// The files of a structured storage (OLE compound) file, named by paths whose storages are separated
	/// with '\'. The compound file itself is read and written by OpenMcdf; the stream stays open.
	/// </summary>
	internal sealed class StructuredStorageManager : IDisposable
	{
		#region Member Variables

		/// <summary>
		/// The first eight bytes of every compound file.
		/// </summary>
		private static readonly byte[] Signature = { 0xD0, 0xCF, 0x11, 0xE0, 0xA1, 0xB1, 0x1A, 0xE1 };

		private readonly RootStorage _root;

		#endregion // Member Variables

		#region Constructor

		/// <param name="stream">The compound file.</param>
		/// <param name="isLoading">True to read the compound file in the stream, false to write a new one to it.</param>
		public StructuredStorageManager(Stream stream, bool isLoading)
		{
			// LeaveOpen keeps the caller's stream open when the root is disposed; new files use
			// version 3 of the format.
			_root = isLoading
				? RootStorage.Open(stream, StorageModeFlags.LeaveOpen)
				: RootStorage.Create(stream, OpenMcdf.Version.V3, StorageModeFlags.LeaveOpen);
		}

		#endregion // Constructor

		#region Methods

		/// <summary>
		/// Creates the file at the path, with the storages it lies in, and returns its stream.
		/// </summary>
		public Stream AddFile(string path)
		{
			// E.g. "a\b\c" opens or creates storages a and b and then creates stream c; a path
			// without '\' creates the stream in the root.
			string[] names = path.Split('\\');
			Storage storage = _root;
			for (int i = 0; i < names.Length - 1; i++)
			{
				Storage child;
				storage = storage.TryOpenStorage(names[i], out child) ? child : storage.CreateStorage(names[i]);
			}

			return storage.CreateStream(names[names.Length - 1]);
		}

		public void Dispose()
		{
			_root.Dispose();
		}

		/// <summary>
		/// Returns the stream of the file at the path, or null if there is no such file.
		/// </summary>
		public Stream GetFileStream(string path)
		{
			string[] names = path.Split('\\');
			Storage storage = _root;
			for (int i = 0; i < names.Length - 1; i++)
			{
				// A missing storage on the way gives null, as a missing stream does.
				if (storage.TryOpenStorage(names[i], out storage) == false)
					return null;
			}

			CfbStream stream;
			return storage.TryOpenStream(names[names.Length - 1], out stream) ? stream : null;
		}

		/// <summary>
		/// Whether the stream starts with the compound file signature; the stream position is kept.
		/// </summary>
		public static bool IsStructuredStorageStream(Stream stream)
		{
			long position = stream.Position;
			byte[] header = new byte[Signature.Length];
			// With throwOnEndOfStream false a stream shorter than the signature reads fewer bytes
			// instead of throwing, and is taken as no compound file.
			int count = stream.ReadAtLeast(header, header.Length, false);
			// The stream must be seekable, since the position is restored.
			stream.Position = position;

			return count == header.Length && header.AsSpan().SequenceEqual(Signature);
		}

		#endregion // Methods
	}
}
