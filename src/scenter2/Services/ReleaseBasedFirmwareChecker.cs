/*
 * Finds the newest published firmware release for a product in a GitHub repository, and locates
 * the assets of one given release. CheckAsync lists releases through the injected client and stops
 * early on an ETag match. It then parses each tag into a product and a three-part version and
 * keeps the highest version above the current one. GetAssetsForVersionAsync fetches a single
 * release by guessed tag names. Both hand the chosen release to ReleaseAssetPicker, which sorts
 * its assets by file name.
 */
using System.Text.RegularExpressions;

namespace scenter2.Services
{
	public sealed class ReleaseBasedFirmwareChecker
	{
		private readonly GitHubReleasesClient _gh;

		public ReleaseBasedFirmwareChecker(GitHubReleasesClient gh)
		{
			_gh = gh;
		}

		/// <summary>
		/// Builds the product names a tag may carry, upper-cased to match the upper-cased regex
		/// capture: the name as given, the name with a trailing X, and the name without it. For
		/// "abcx" that gives ABCX, ABCX, ABC, and for "abc" it gives ABC, ABCX, ABC; the repeats do
		/// no harm because the array is only searched with Contains.
		/// </summary>
		private static (string[] accepted, string requested) BuildAcceptedProducts(string product)
		{
			var baseProduct = product.EndsWith("X", StringComparison.OrdinalIgnoreCase)
				? product[..^1]
				: product;

			return (new[]
			{
				product.ToUpperInvariant(),
				(baseProduct + "X").ToUpperInvariant(),
				baseProduct.ToUpperInvariant()
			}, product);
		}

		/// <summary>
		/// Splits tags such as "FOO-v1.4.0" or "FOO_1.4.0" into prod and ver. Because the pattern
		/// is anchored, the lazy prod group still grows past inner hyphens, so "FOO-BAR-2.0.1"
		/// yields prod FOO-BAR. Only versions with exactly three numeric parts match.
		/// </summary>
		private static readonly Regex TagRx = new(
			@"^(?<prod>[A-Z0-9\-]+?)[\-_ ]v?(?<ver>\d+\.\d+\.\d+)$",
			RegexOptions.IgnoreCase | RegexOptions.CultureInvariant | RegexOptions.Compiled);

		public async Task<Models.Github.FirmwareUpdateInfo?> CheckAsync(
			string owner, string repo, string branch,
			string product, Version? currentVersion,
			string? versionsEtag = null,
			CancellationToken ct = default)
		{
			// 1) list releases + ETag guard
			var (releases, newEtag, notModified)
				= await _gh.ListReleasesAsync(owner, repo, versionsEtag, ct);

			// A not-modified response returns null, the same result as finding no newer release,
			// so the return value alone does not tell the two apart.
			if (notModified)
				return null;

			var (accepted, requestedProduct) = BuildAcceptedProducts(product);

			// 2) build candidates: accept the product, its base name or the base name with trailing X
			var candidates = releases
				.Where(r => !r.draft && !r.prerelease)
				.Select(r =>
				{
					var m = TagRx.Match(r.tag_name ?? string.Empty);
					if (!m.Success)
						return null;
					var relProd = m.Groups["prod"].Value.ToUpperInvariant();
					if (!accepted.Contains(relProd))
						return null;

					if (!Version.TryParse(m.Groups["ver"].Value, out var v))
						return null;

					return new { Release = r, Product = relProd, Version = v };
				})
				.Where(x => x is not null)
				.Select(x => x!)
				.OrderByDescending(x => x.Version)
				.ToList();

			// Candidates are sorted newest first, so this takes the highest version above the
			// current one: with releases 1.2.0 and 1.3.1 and current 1.2.5 it returns 1.3.1. A
			// null current version compares lower than any Version, so the newest candidate is
			// taken.
			var best = candidates.FirstOrDefault(x => x.Version > currentVersion);
			if (best is null)
				return null;

			// 3) pull likely assets
			var (bin, compiledYaml, errorCodesYaml, sha256) =
					ReleaseAssetPicker.Pick(best.Release);

			// 4) map to FirmwareUpdateInfo
			var info = new Models.Github.FirmwareUpdateInfo
			{
				Product = product,
				AvailableVersion = best.Version,
				VersionsEtag = newEtag,

				ChangelogUrl = best.Release.html_url,

				AssetName = bin?.name ?? "",
				AssetUrl = bin?.browser_download_url ?? "",
				AssetBytes = bin?.size,

				Sha256Url = sha256?.browser_download_url,
			};

			return info;
		}

		public async Task<Models.Github.FirmwareAssetsRemote?> GetAssetsForVersionAsync(
				string owner, string repo, string branch,
				string product, Version version,
				CancellationToken ct = default)
		{
			// Prefer exact tag {Product}-{Version}; include legacy base-product tag fallback.
			var tagCandidates = new[]
			{
				product.EndsWith("X", StringComparison.OrdinalIgnoreCase)
					? $"{product}-{version}"
					: $"{product}X-{version}",
				$"{product.TrimEnd('X')}-{version}",
			}.Distinct().ToArray();

			GhRelease? rel = null;
			// Tags are tried in order and the first release found wins; for product "ABC" and
			// version 1.2.3 the order is ABCX-1.2.3, then ABC-1.2.3.
			foreach (var tag in tagCandidates)
			{
				rel = await _gh.GetReleaseByTagAsync(owner, repo, tag, ct);
				if (rel is not null)
					break;
			}

			if (rel is null)
				return null;

			var (bin, compiledYaml, errorCodesYaml, sha256) =
					ReleaseAssetPicker.Pick(rel);
			if (bin is null)
				return null;

			return new Models.Github.FirmwareAssetsRemote
			{
				Product = product,
				Version = version,
				BinaryName = bin.name,
				BinaryUrl = bin.browser_download_url,
				CompiledYamlUrl = compiledYaml?.browser_download_url,
				ErrorCodesYamlUrl = errorCodesYaml?.browser_download_url,
				ChangelogUrl = rel.html_url
			};
		}

		private static string ProductTagPrefix(string product)
			=> product + "-";

		private static Version? TryParseFromTag(string tag, string prefix)
		{
			if (!tag.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
				return null;
			return Version.TryParse(tag.AsSpan(prefix.Length), out var ver) ? ver : null;
		}

		private static void TrySet<T>(object target, string propertyName, T value)
		{
			var prop = target.GetType().GetProperty(propertyName);
			if (prop is null || !prop.CanWrite)
				return;

			if (value is null && prop.PropertyType.IsValueType && Nullable.GetUnderlyingType(prop.PropertyType) is null)
				return;

			if (value is null || prop.PropertyType.IsAssignableFrom(typeof(T)))
				prop.SetValue(target, value);
		}

		/// <summary>
		/// Assets are matched by name alone, ignoring case, and the first match in the release's
		/// asset order wins each role. Among binaries, a .bin file is preferred over a .zip
		/// package.
		/// </summary>
		private static class ReleaseAssetPicker
		{
			public static (GhAsset? bin, GhAsset? compiledYaml, GhAsset? errorCodesYaml, GhAsset? sha256)
					Pick(GhRelease rel)
			{
				// named YAML assets by exact filename (case-insensitive)
				var compiledYaml = rel.assets.FirstOrDefault(a =>
						a.name.Equals("compiled_product.yaml", StringComparison.OrdinalIgnoreCase));
				var errorCodesYaml = rel.assets.FirstOrDefault(a =>
						a.name.Equals("error_codes.yaml", StringComparison.OrdinalIgnoreCase));

				// checksum sidecar (optional)
				var sha256 = rel.assets.FirstOrDefault(a =>
						a.name.EndsWith(".sha256", StringComparison.OrdinalIgnoreCase) ||
						a.name.EndsWith(".sha256.txt", StringComparison.OrdinalIgnoreCase));

				// firmware binary/package
				var bin = rel.assets
						.Where(a => a.name.EndsWith(".bin", StringComparison.OrdinalIgnoreCase) ||
												a.name.EndsWith(".zip", StringComparison.OrdinalIgnoreCase))
						.OrderByDescending(a => a.name.EndsWith(".bin", StringComparison.OrdinalIgnoreCase))
						.FirstOrDefault();

				// tuple order: (bin, compiledYaml, errorCodesYaml, sha256)
				return (bin, compiledYaml, errorCodesYaml, sha256);
			}
		}
	}
}
