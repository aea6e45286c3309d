/*
 * Stores raw server message bytes by command type and reads them back as offline commands;
 * ContainsCachedData tells whether anything is stored.
 */
using System.Collections.Generic;

using Com.Elroria.Echaplatformserver.Protobuf.Offlinebatch;



namespace Com.Cytavik.Puzzler.Runtime
{
	public interface ICacheService
	{
		void CacheServerMessage(int commandType, byte[] message);

		void ClearCache();

		List<OfflineCommand> ReadCacheMessage();

		bool ContainsCachedData();
	}
}
