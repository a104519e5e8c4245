/*
 * Saves the workspace file as indented camel-case JSON named workspaces.json, in an s-center2
 * folder under the user's application-data directory; the constructor creates that folder.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using scenter2.Models.Persistence;

namespace scenter2.Services
{
	public sealed class WorkspaceStorage : IWorkspaceStorage
	{
		public string StoragePath { get; }

		public WorkspaceStorage()
		{
			var appData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
			var dir = Path.Combine(appData, "s-center2");
			Directory.CreateDirectory(dir);
			StoragePath = Path.Combine(dir, "workspaces.json");
		}

		public async Task<WorkspacesFileV1?> LoadAsync(CancellationToken ct = default)
		{
			if (!File.Exists(StoragePath))
			{
				return null;
			}

			await using var fs = new FileStream(StoragePath, FileMode.Open, FileAccess.Read, FileShare.Read);
			return await JsonSerializer.DeserializeAsync<WorkspacesFileV1>(fs, _json, ct);
		}

		public async Task SaveAsync(WorkspacesFileV1 data, CancellationToken ct = default)
		{
			// write to temp, then copy over the target
			var tmp = StoragePath + ".tmp";
			await using (var fs = new FileStream(tmp, FileMode.Create, FileAccess.Write, FileShare.None))
			{
				await JsonSerializer.SerializeAsync(fs, data, _json, ct);
				await fs.FlushAsync(ct);
			}

			// The target is replaced only after serialization and flush succeed, so a failure or
			// cancellation mid-write leaves the previous file as it was.
			File.Copy(tmp, StoragePath, overwrite: true);
			File.Delete(tmp);
		}

		/// <summary>
		/// Null properties are left out when writing, which is why blank widget titles saved as
		/// null do not appear in the file.
		/// </summary>
		private static readonly JsonSerializerOptions _json = new()
		{
			WriteIndented = true,
			PropertyNamingPolicy = JsonNamingPolicy.CamelCase, // optional
			DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull
		};
	}
}
