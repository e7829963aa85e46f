// Stand-in for Azure DevOps, for local runs and tests only: the Git items endpoint from which the
// archiving function downloads a repository as a zip, served on 127.0.0.1.
// Usage: node stubs/azure-devops.js <root> <token> [port]
// It answers with `git archive --format=zip HEAD` of the git repository at <root>/<org>/<project>/<repo>,
// 401 unless the Basic credentials carry the token, 404 for an unknown repository. The first line
// printed is the base URL for AZURE_DEVOPS_URL.
const { execFile } = require('child_process');
const fs = require('fs');
const http = require('http');
const path = require('path');

const [root, token, port = 0] = process.argv.slice(2);
const authorization = 'Basic ' + Buffer.from(':' + token).toString('base64');

http.createServer((request, response) => {
  const url = new URL(request.url, 'http://127.0.0.1');
  const names = url.pathname.match(/^\/([^/]+)\/([^/]+)\/_apis\/git\/repositories\/([^/]+)\/items$/);
  const repository = names && path.join(root, ...names.slice(1).map(decodeURIComponent));
  if (request.headers.authorization !== authorization) {
    response.writeHead(401);
    return response.end();
  }
  if (!repository || !fs.existsSync(repository)) {
    response.writeHead(404);
    return response.end();
  }
  if (url.searchParams.get('path') !== '/' || url.searchParams.get('$format') !== 'zip') {
    response.writeHead(400);
    return response.end();
  }
  execFile('git', ['archive', '--format=zip', 'HEAD'], { cwd: repository, encoding: 'buffer', maxBuffer: 1 << 30 }, (error, zip) => {
    response.writeHead(error ? 500 : 200, { 'Content-Type': 'application/zip' });
    response.end(error ? String(error) : zip);
  });
}).listen(port, '127.0.0.1', function () {
  console.log(`http://127.0.0.1:${this.address().port}`);
});
