/*
 * Turns a downloaded firmware file into a ProcessResult that names the binary and any YAML files
 * that came with it. A .bin file is returned where it is. A .zip is extracted into the target
 * folder on a worker thread and scanned by file name. Any other extension throws
 * NotSupportedException.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Threading;
using System.Threading.Tasks;

namespace scenter2.Helpers;

/// <summary>
/// Handles extraction and processing of firmware files (bin and zip)
/// </summary>
public sealed class FirmwareFileProcessor
{
    /// <summary>
    /// BinaryPath is always set. The YAML paths and ExtractionFolder stay null for a plain .bin
    /// file.
    /// </summary>
    public sealed class ProcessResult
    {
        public required string BinaryPath { get; init; }
        public string? CompiledYamlPath { get; init; }
        public string? ErrorCodesYamlPath { get; init; }
        public bool WasZipFile { get; init; }
        public string? ExtractionFolder { get; init; }
    }

    /// <summary>
    /// Processes a downloaded firmware file. If it's a ZIP, extracts it.
    /// </summary>
    public async Task<ProcessResult> ProcessAsync(
        string sourcePath,
        string targetFolder,
        CancellationToken ct = default)
    {
        if (string.IsNullOrWhiteSpace(sourcePath))
            throw new ArgumentException("Source path cannot be empty", nameof(sourcePath));

        if (!File.Exists(sourcePath))
            throw new FileNotFoundException("Firmware file not found", sourcePath);

        // Lower-casing makes the check case-insensitive; for example, "FW.ZIP" yields ".zip".
        var extension = Path.GetExtension(sourcePath).ToLowerInvariant();

        if (extension == ".bin")
        {
            // Direct binary file
            return new ProcessResult
            {
                BinaryPath = sourcePath,
                WasZipFile = false
            };
        }

        if (extension == ".zip")
        {
            // Extract ZIP file
            return await ExtractZipAsync(sourcePath, targetFolder, ct);
        }

        throw new NotSupportedException($"Unsupported firmware file extension: {extension}. Only .bin and .zip are supported.");
    }

    private async Task<ProcessResult> ExtractZipAsync(
        string zipPath,
        string targetFolder,
        CancellationToken ct)
    {
        // Create target folder
        Directory.CreateDirectory(targetFolder);

        string? binPath = null;
        string? compiledYaml = null;
        string? errorYaml = null;

        // The archive is read on a thread-pool thread, and the locals set inside are read only
        // after the await completes. Cancellation is checked before each entry, so stopping
        // partway leaves the files already extracted on disk.
        await Task.Run(() =>
        {
            using var archive = ZipFile.OpenRead(zipPath);

            foreach (var entry in archive.Entries)
            {
                ct.ThrowIfCancellationRequested();

                // Skip directories
                if (string.IsNullOrEmpty(entry.Name))
                    continue;

                var entryName = entry.Name.ToLowerInvariant();
                var destinationPath = Path.Combine(targetFolder, entry.Name);

                // Ensure parent directory exists
                Directory.CreateDirectory(Path.GetDirectoryName(destinationPath)!);

                // Extract the file
                entry.ExtractToFile(destinationPath, overwrite: true);

                // Detect file type
                if (entryName.EndsWith(".bin"))
                {
                    // First .bin file we encounter is the main firmware
                    if (binPath == null)
                        binPath = destinationPath;
                }
                else if (entryName == "compiled_product.yaml" || entryName == "compiled_product.yml")
                {
                    compiledYaml = destinationPath;
                }
                else if (entryName == "error_codes.yaml" || entryName == "error_codes.yml")
                {
                    errorYaml = destinationPath;
                }
            }
        }, ct);

        // A ZIP with no .bin fails the whole process, even if YAML files were extracted.
        if (binPath == null)
            throw new InvalidOperationException("ZIP file does not contain a .bin firmware file");

        return new ProcessResult
        {
            BinaryPath = binPath,
            CompiledYamlPath = compiledYaml,
            ErrorCodesYamlPath = errorYaml,
            WasZipFile = true,
            ExtractionFolder = targetFolder
        };
    }
}
