namespace CoreX
{
	/// <summary>
	/// CxApi.Play: wraps the provider handed to CxApi.Init. Before init it has none, so it is neither
	/// available nor signed in.
	/// </summary>
	public class Play
	{
		IPlayService _service;

		public Play(IPlayService service)
		{
			_service = service;
			if(_service != null)
			{
				_service.Initialize(this);
			}
		}

		public bool IsAvailable()
		{
			return _service != null;
		}

		public bool IsSignedIn()
		{
			return _service != null && _service.IsSignedIn();
		}
	}
}
