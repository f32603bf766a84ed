	/// <summary> Classes implementing this interface can be used to construct threads that
	/// have different behavior but have the same entry point for execution.
	/// </summary>
	interface IThreadRunnable
	{
		/// <summary>
		/// The single entry point; BoxALCanvas implements it by setting its loop flag again.
		/// </summary>
		void  Run();
	}
